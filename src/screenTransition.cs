using UnityEngine;

public class screenTransition : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		
		
		// Runs every frame, so the fade load is requested as soon as this object is active.
		AutoFade.LoadLevel("SM3DLevel-1Change",1,1,Color.cyan);
		
	}
}
