using UnityEngine;

/// <summary>
/// Base of the three racers (the human runner, the AI rival and a remote opponent): the lane
/// index and lane positions, the model and its animator, and the four moves.
/// </summary>
public class BasePlayerForMulti : MonoBehaviour {
	public int currentIndex;
	public bool StopRun;
	public Vector3[] positionArray;
	public GameObject myplayer;
	public Animator anim;
	public GameObject myttpic;
	public GameObject boosterRocket;

	public virtual void RightTurn() {}
	public virtual void LeftTurn() {}
	public virtual void Jump() {}
	public virtual void Roll() {}

	/// <summary>
	/// Stops the racer at the finish: no more running, no velocity, standing idle.
	/// </summary>
	public void finishGameNew()
	{
		StopRun = true;
		if(GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
		idleAnimation();
	}

	public void idleAnimation()
	{
		anim.SetBool("Idle",true);
	}
}
