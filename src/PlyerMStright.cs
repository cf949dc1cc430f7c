using UnityEngine;
using System.Collections;

/// <summary>
/// The human runner. Like AIPlayerController and Opponent it runs forward at PlayerVelocity,
/// eases its model to one of three lanes and checks the ground under it; swipes make its moves,
/// one move per drag, and an obstacle ends the run.
/// </summary>
public class PlyerMStright : BasePlayerForMulti {
	public static PlyerMStright playerStraight;
	public static bool IsInWaterSlide;
	public static bool boosterEnabled;
	public bool isGround;
	public float PlayerVelocity;
	public GameObject playerArrow;
	public float[] myPlayerPos;
	float minimumDrag = 20f;
	Vector2 pressPos;
	bool canSwipe;

	void Start () {
		playerStraight = this;
		LoopTrackCs.MyHeroTransform = transform;
		PlayerVelocity = LoopTrackCs.looptrackCs.characterSpeed;
		MironoMultiManager.MyGameState = MironoMultiManager.GameState.Playing;
		currentIndex = 1;
		minimumDrag = Screen.width/30;
		positionArray = new Vector3[3];
		for(int i = 0; i < 3; i++)
		{
			positionArray[i] = new Vector3(myPlayerPos[i],myplayer.transform.position.y,myplayer.transform.position.z);
		}
		playerArrow.SetActive(false);
	}

	void Update () {
		if(StopRun)
		{
			return;
		}
		myplayer.transform.position = Vector3.Lerp(myplayer.transform.position,new Vector3(positionArray[currentIndex].x,myplayer.transform.position.y,myplayer.transform.position.z),5*Time.deltaTime);

		isGround = false;
		RaycastHit hit;
		if(Physics.Raycast(myplayer.transform.position, -transform.up, out hit, 4) && hit.collider.tag == "Ground")
		{
			isGround = true;
		}
		if(!isGround && transform.position.y < -4)
		{
			Fall();
			return;
		}

		// One move per drag: the first time the pointer is dragged past minimumDrag, until it is
		// released.
		if(Input.GetMouseButtonDown(0))
		{
			pressPos = Input.mousePosition;
			canSwipe = true;
		}
		if(Input.GetMouseButton(0) && canSwipe)
		{
			Vector2 drag = (Vector2)Input.mousePosition - pressPos;
			if(drag.magnitude > minimumDrag)
			{
				canSwipe = false;
				if(Mathf.Abs(drag.x) > Mathf.Abs(drag.y))
				{
					if(drag.x > 0) RightTurn();
					else LeftTurn();
				}
				else if(drag.y > 0) Jump();
				else Roll();
			}
		}
		GetComponent<Rigidbody>().velocity = new Vector3(0,GetComponent<Rigidbody>().velocity.y,PlayerVelocity);
	}

	/// <summary>
	/// A move made while its hint shows ends that hint for good and resumes the game.
	/// </summary>
	void hintDone(bool shown, ref bool canShow)
	{
		if(shown && canShow)
		{
			canShow = false;
			Time.timeScale = 1;
		}
	}

	public override void RightTurn()
	{
		hintDone(HelpTriggerScript.showRightHelp, ref HelpController.canShowRight);
		Turn(1, "RightTurn");
	}

	public override void LeftTurn()
	{
		hintDone(HelpTriggerScript.showLeftHelp, ref HelpController.canShowLeft);
		Turn(-1, "LeftTurn");
	}

	void Turn(int step, string animation)
	{
		if(isGround)
		{
			GetComponent<Rigidbody>().AddForce(Vector3.up * 15000);
		}
		currentIndex = Mathf.Clamp(currentIndex + step, 0, 2);
		if(!IsInWaterSlide)
		{
			anim.SetBool(animation,true);
			StartCoroutine(comeDown(0.2f));
		}
	}

	public override void Jump()
	{
		hintDone(HelpTriggerScript.showJumpHelp, ref HelpController.canShowJump);
		if(isGround && !boosterEnabled && !IsInWaterSlide)
		{
			GetComponent<Rigidbody>().AddForce(Vector3.up * 32000);
			anim.SetBool("Jump",true);
			StartCoroutine(comeDown(0.6f));
		}
	}

	public override void Roll()
	{
		hintDone(HelpTriggerScript.showRollHelp, ref HelpController.canShowRoll);
		if(IsInWaterSlide || boosterEnabled)
		{
			return;
		}
		if(!isGround)
		{
			GetComponent<Rigidbody>().AddForce(Vector3.down * 30000);
		}
		else
		{
			anim.SetBool("Roll",true);
			StartCoroutine(SlideDown(0.8f));
		}
	}

	IEnumerator SlideDown(float time)
	{
		yield return new WaitForSeconds(time);
		anim.SetBool("Roll",false);
	}

	IEnumerator comeDown(float delay)
	{
		yield return new WaitForSeconds(delay);
		if(!StopRun)
		{
			anim.SetBool("Jump",false);
			anim.SetBool("LeftTurn",false);
			anim.SetBool("RightTurn",false);
			anim.SetBool("Roll",false);
			anim.SetBool("Dead",false);
		}
	}

	/// <summary>
	/// The run's end: the runner stops dead and "TryAgain" loads 2 s later.
	/// </summary>
	void Fall()
	{
		StopRun = true;
		anim.SetBool("Dead",true);
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		StartCoroutine(delayforTryAgain());
	}

	IEnumerator delayforTryAgain()
	{
		yield return new WaitForSeconds(2);
		Application.LoadLevel("TryAgain");
	}

	void OnTriggerEnter(Collider col)
	{
		if(StopRun)
		{
			return;
		}
		if(!boosterEnabled && (col.tag == "Obstacle" || col.tag == "SlideObstacle" && !anim.GetBool("Roll")))
		{
			Fall();
		}
		if(col.tag == "TheEnd" && MironoMultiManager.MyGameState == MironoMultiManager.GameState.Playing)
		{
			finishGameNew();
			MironoMultiManager.mee.FinishRace();
		}
	}
}
