/*
 * Pushes a rigidbody sideways, using either the accelerometer or buttons, and lets it drop by
 * removing its HingeJoint. FixedUpdate applies tilt force only in tilt mode but always responds to
 * the arrow keys. OnGUI shows a mode toggle and, in button mode, on-screen Left and Right buttons.
 * isTiltMode is static, so all instances share the chosen mode and it persists across scene loads.
 */
using UnityEngine;

public class playerControl : MonoBehaviour
{
	public static bool isTiltMode = true;
	float turning;
	float force = 60f;
	float speed = 5f;
	float clampBorderOffset = 1;
	// Use this for initialization
	void Start ()
	
	{
		
	}
	void FixedUpdate()
	{
		// Tilt force is the x acceleration times 120 (force 60, doubled). A tilt reading of 0.5
		// pushes with 60, the same as one arrow key.
		turning = Input.acceleration.x;
		
		if(isTiltMode)
		{
			GetComponent<Rigidbody>().AddForce(new Vector3(turning*force*2,0,0));
		}
			
		if(Input.GetKey(KeyCode.RightArrow))
		{
			MoveRope("Right");
		}
		
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			MoveRope("Left");
		}
		// Removing the hinge frees the body from the joint it was attached to.
		if(Input.GetKey(KeyCode.DownArrow))
		{
			Destroy(gameObject.GetComponent<HingeJoint>());
		}
  
	}
	
	/// <summary>
	/// Only the exact strings Left and Right move the body, by -force and +force; any other string
	/// is ignored.
	/// </summary>
	void MoveRope(string str)
	{
		if(str == "Left")
		{
			GetComponent<Rigidbody>().AddForce(new Vector3(-force,0,0));
		}
		if(str == "Right")
		{
			GetComponent<Rigidbody>().AddForce(new Vector3(force,0,0));
		}
	}
	
	void OnTriggerEnter(Collider colid)
	{
		if(colid.tag == "")
		{
		
		}
	}
	
	void OnGUI()
	{
		
		 GUI.Label (new Rect(0,0,100f,100f),"AccX: " + Input.acceleration.x);
		Debug.Log("OnGui....");
		// Each branch shows the button for the other mode, so one click flips isTiltMode.
		if(isTiltMode)
		{
			
			if(GUI.Button(new Rect(0,0,100f,50),"ButtonsMode"))
			{
				isTiltMode = false;
			}
		}
		else
		{
			
			if(GUI.Button(new Rect(100,0,100f,50),"TiltMode"))
			{
				isTiltMode = true;
			}
			
			
			// RepeatButton returns true on each GUI pass while held, so force keeps being added
			// for as long as the button is down.
			if(GUI.RepeatButton(new Rect(Screen.width - 100,Screen.height - 100,100f,50f),"Right"))
			{
				MoveRope("Right");
			}
			if(GUI.RepeatButton(new Rect(0,Screen.height - 100,100f,50f),"Left"))
			{
				MoveRope("Left");
			}
			
		}
	}
	
	 private void ClampObjectIntoView(Rigidbody rig) 
	 {
   		   Vector3 pos = rig.position;
    
    		    float cameraLeft = Camera.main.ViewportToWorldPoint(new Vector3(0,0,rig.position.z-Camera.main.transform.position.z)).x;
    			float cameraRight = Camera.main.ViewportToWorldPoint(new Vector3(1,0,rig.position.z-Camera.main.transform.position.z)).x;
    		    
    		    if(pos.x < cameraLeft+clampBorderOffset)
    		    {
    		       	rig.velocity = new Vector3(0,rig.position.y,rig.position.z);
    		        rig.position = new Vector3(cameraLeft + clampBorderOffset,rig.position.y,rig.position.z); 
    		    }
    		    else if (pos.x > cameraRight - clampBorderOffset)
    		    {
    		        rig.velocity = new Vector3(0,rig.position.y,rig.position.z);
    		        rig.position = new Vector3(cameraRight - clampBorderOffset,rig.position.y,rig.position.z);
    		    }
	 }
}
