using UnityEngine;

/// <summary>
/// Keeps a fixed position and only rotates toward the target.
/// </summary>
public class PlayerCamera: MonoBehaviour {
	
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 15.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	
	public  float heightDamping = 3;
	public  float rotationDamping = 3;
	
	public float smooth1 = 6.0f;
	
	void Start() {

	}
	
	void Update() {
		// Early out if we don't have a target

		if (target)
		{
			SmoothLookAt();
		}
		
	}
	
	void SmoothLookAt (){
		Vector3 dir = target.position-transform.position;
		Quaternion rot = Quaternion.LookRotation (dir, Vector3.up);
		// Moves smooth1 * deltaTime of the way each frame, e.g. 0.1 at 60 fps, so turns ease out.
		transform.rotation = Quaternion.Lerp (transform.rotation, rot,
		                                      smooth1 * Time.deltaTime);
		
	}
}
