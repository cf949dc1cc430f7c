/*
 * Starts hidden, and once something activates it, spins one full turn around z per loop, repeating
 * forever.
 */
using UnityEngine;

public class charSelectLoader : MonoBehaviour
{
	
	// Use this for initialization
	void Awake ()
	{
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		iTween.RotateBy(gameObject, iTween.Hash("z", 1f, "looptype", iTween.LoopType.loop, "easetype", "linear"));
	}
}
