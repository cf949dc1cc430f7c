/*
 * Scrolls the main camera along world z when the mouse is dragged vertically. After release the
 * camera coasts with a decaying speed. Its z stays clamped between Bottomlimit and Toplimit. Other
 * code can reach the instance through the static mee and pause or resume scrolling with the
 * cameraSliderOnn setter.
 */
using UnityEngine;

public class RTCameraController : MonoBehaviour
{
		private bool mouseDown;
		private float initx;
		private float currentx;
		private float currenty;
		private float inity;
		private float xdiff;
		public float ydiff = 0.0f;
		private float XoutSpeed = 0.0f;
		private float YoutSpeed = 0.0f;
		public float XLimit;
		public static RTCameraController mee;
		public float Toplimit;
		public GameObject limitObj;
		public int Bottomlimit;
		public float YLimit = -10;
		private bool cameraSliderOn = true;
		
		private float moveOffset = 0.1f;

		public bool cameraSliderOnn {
				set {
						// Momentum is cleared and the start point is re-anchored to the current
						// pointer position, so the camera does not jump by a stale drag difference
						// when scrolling is toggled.
						XoutSpeed = YoutSpeed = 0.0f;
						xdiff = ydiff = 0.0f;
						initx = inity = 0.0f;
						initx = currentx = Input.mousePosition.x;
						inity = currenty = Input.mousePosition.y;
						cameraSliderOn = value;
				}
		}

		void Start ()
		{
				mee = this;
				Bottomlimit = 0;
		}

		void swipedit ()
		{
		}

		// Update is called once per frame
		void Update ()
		{
				if (cameraSliderOn) {
						if (Input.GetMouseButtonDown (0)) {
								mouseDown = true;
								initx = Input.mousePosition.x;
								inity = Input.mousePosition.y;
						}
						if (Input.GetMouseButtonUp (0)) {
								// Only YoutSpeed feeds the coasting branch. A release after ydiff
								// = -50 gives YoutSpeed = -5, so the camera keeps moving toward
								// +z.
								XoutSpeed = xdiff * moveOffset;
								YoutSpeed = ydiff * moveOffset;
								mouseDown = false;
						}
				
						if (mouseDown) {
								// While the mission popup is at full scale, dragging is ignored
								// and initx/inity stay at the press position.
								if (LevelsManager.mee.missionPopup.transform.localScale == Vector3.one)
										return;
								currentx = Input.mousePosition.x;
								currenty = Input.mousePosition.y;
								xdiff = currentx - initx;
								ydiff = currenty - inity;
								initx = currentx;
								inity = currenty;
								// Drags that are mostly horizontal do not scroll.
								if (Mathf.Abs (xdiff) > Mathf.Abs (ydiff))
										return;
				
								Vector3 Movedir = Camera.main.transform.position;
								Movedir -= new Vector3 (0, 0, ydiff * moveOffset);
								// A lerp factor of 6 × deltaTime covers only part of the offset
								// each frame, about 0.1 of it at 60 fps.
								Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, Movedir, 6 * Time.deltaTime);
						} else {			
								if (Mathf.Abs (xdiff) > Mathf.Abs (ydiff))
										return;
				
								Vector3 Movedir = Camera.main.transform.position;			

								Movedir -= new Vector3 (0, 0, YoutSpeed);
								Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, Movedir, 6 * Time.deltaTime);
								// The coasting speed drops by 10% every frame, so the camera slows
								// down gradually.
								YoutSpeed *= 0.9f;						
				
						}

						// Reaching a bound pins z to that bound. YoutSpeed is not reset, so any
						// remaining coast is clamped again each frame.
						if (Camera.main.transform.position.z < Bottomlimit) {
								Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, Bottomlimit);
								XoutSpeed = 0;
								xdiff = ydiff = 0;
						}
						if (Camera.main.transform.position.z > Toplimit) {
								Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, Toplimit);
								XoutSpeed = 0;
								xdiff = ydiff = 0;
						}
				}
		}

}
