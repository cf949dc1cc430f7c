using UnityEngine;

public class TestCircleLoop : MonoBehaviour
{
		public exSpriteFont Score;
		float rotSpeed = 0.03f;
	// Use this for initialization
		void Start ()
		{
	
		}
	
	// Update is called once per frame
		void Update ()
		{
				// Turns 0.03 degrees about z every frame, so the speed follows the frame rate.
				transform.Rotate (new Vector3 (0, 0, rotSpeed));
		}
}
