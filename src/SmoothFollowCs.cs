/*
 * Drives the race camera. While the game state is Playing, it trails the player and turns the
 * player's z into the distance shown on the HUD. When the player stops running, it lifts back
 * once, saves the best distance and plays a particle effect. In the Finished or ranking states it
 * eases toward EndCamPos. The player and the game state come from PlyerMStright and
 * MironoMultiManager.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour
{
		public Transform target;
		public float distance = 14.43f;
		public float height = -4.3f;
		public float damping = 7f;
		public GameObject dropsEffect;
		public GameObject magnetIcon;
		public GameObject endParticle;
		bool failed = false;
		public bool smoothRotation = true;
		public float rotationDamping = 7f;
		public static int distanceTraveled;
		public float distanceTravelledFloat;
		public int distanceTraveled2;
		public float startPoint;
		GameObject gm;
		public float smooth1 = 6;
		/// <summary>
		/// Because this is static, the count of Start calls carries over between scene loads.
		/// </summary>
		static int firstPoint=0;
		public bool runOnGround;
		public bool runOnballs;
		public bool onTop;
		private Vector3 requiredPos;
		public static SmoothFollowCs mee=null;
		private bool airborneYTaken;
		private float airborneY;
		public GameObject EndCamPos;
		public Transform[] rankspos;
		private float lastFrameDistance;
		public GameObject _mcam;
		private int BestDistance;

		//Start
		void Start ()
		{
				if (PlyerMStright.playerStraight)
						PlyerMStright.playerStraight.StopRun = false;
				mee = this;
				runOnGround = true;
				startPoint = transform.position.z;
				firstPoint += 1;
				if (endParticle && endParticle.activeInHierarchy) {
						endParticle.SetActive (false);
				}
		}

		//Update
		void Update ()
		{
				// Until a target is set, each frame tries to take one from the player's myplayer.
				if (!target)
						if (PlyerMStright.playerStraight)
								target = PlyerMStright.playerStraight.myplayer.transform;
				if (MironoMultiManager.MyGameState == MironoMultiManager.GameState.Playing) {						
						if (target && PlyerMStright.playerStraight) {
								if (PlyerMStright.playerStraight.StopRun == false) {
										// The offset is in the target's local space, 5 units up
										// and distance units behind, so the camera follows the
										// target's rotation.
										Vector3 wantedPosition = target.TransformPoint (0, 5f, -distance);
										transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
										if (PlyerMStright.playerStraight.isGround && !PlyerMStright.boosterEnabled) {
												airborneYTaken = false;
												// A second lerp pulls the camera 0.5 lower and 4.5
												// behind the follow point. While boosting it uses
												// 2.5 and a rate four times faster, so the camera
												// moves closer.
												requiredPos = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, transform.position.y - 0.5f, wantedPosition.z - 4.5f), Time.deltaTime * damping * 1);
										} else if (PlyerMStright.boosterEnabled) {
												requiredPos = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, transform.position.y - 0.5f, wantedPosition.z - 2.5f), Time.deltaTime * damping * 4);
										} else {
												// airborneY is captured once per airborne stretch
												// and is released when the player is grounded again.
												if (!airborneYTaken) {
														airborneY = transform.position.y - 0.5f;
														airborneYTaken = true;
												}
												requiredPos = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, transform.position.y - 0.5f, wantedPosition.z - 4.5f), Time.deltaTime * damping * 4);
										}
										
										transform.position = requiredPos; 
										// Keeps last frame's value.
										lastFrameDistance = distanceTravelledFloat;										
										
										if (MenuPage.isSinglePlayer) {
												if (firstPoint == 1) {
														// Single-player distance is the player's z divided
														// by 4. For example, z = 102 gives 25.5, which
														// RoundToInt shows as 26.
														distanceTravelledFloat = PlyerMStright.playerStraight.transform.position.z / 4;
														distanceTraveled = Mathf.RoundToInt (distanceTravelledFloat);
												} else {
														distanceTravelledFloat = (PlyerMStright.playerStraight.transform.position.z / 4);
														distanceTraveled = Mathf.RoundToInt (distanceTravelledFloat);
												}
										} else {
												// In other modes, the distance is startPoint (the
												// camera's own starting z) plus the player's z
												// divided by 10.
												distanceTravelledFloat = startPoint + (PlyerMStright.playerStraight.transform.position.z / 10);
												distanceTraveled = Mathf.RoundToInt (distanceTravelledFloat);
										}
										
										// A negative distance leaves the previous HUD text in
										// place.
										if (distanceTraveled >= 0) {
												Gui_PlayArea.gui.distanceTxt.text = distanceTraveled.ToString ();
										}
										
										dropsEffect.GetComponent<ParticleSystem> ().Stop ();
								} else {
										// The failed flag makes this handling run once. The camera
										// jumps to height 8 and 10 units back, but only when
										// runOnGround is set, and the best distance is saved.
										if (!failed) {
												if (runOnGround)
														transform.position = new Vector3 (transform.position.x, 8, transform.position.z - 10);
												failed = true;
												distanceFun ();
										}
										if (!dropsEffect.GetComponent<ParticleSystem> ().isPlaying)
												dropsEffect.GetComponent<ParticleSystem> ().Play ();
								}
						}
				} else if (MironoMultiManager.MyGameState == MironoMultiManager.GameState.Finished || MironoMultiManager.MyGameState == MironoMultiManager.GameState.InRankingPage) {
						// Half the normal damping gives a slower glide to the end-screen pose.
						transform.position = Vector3.Lerp (transform.position, EndCamPos.transform.position, Time.deltaTime * damping / 2);
						transform.rotation = Quaternion.Slerp (transform.rotation, EndCamPos.transform.rotation, Time.deltaTime * damping / 2);
				}
		}
			
		void distanceFun ()
		{
				// Only a new maximum is written. A key that was never set reads as 0, so the first
				// positive distance is stored.
				if (distanceTraveled > PlayerPrefs.GetInt (GameEnums.Distance)) {
						PlayerPrefs.SetInt (GameEnums.Distance, distanceTraveled);
				}
		}

		void SmoothLookAt ()
		{
				Vector3 relativePos = target.position - transform.position;
								
				// Turns gradually toward a rotation that faces the target, at a rate of smooth1 ×
				// deltaTime. A target must be set.
				Quaternion rotation = Quaternion.LookRotation (relativePos, Vector3.up);
							
				transform.rotation = Quaternion.Lerp (transform.rotation, rotation, smooth1 * Time.deltaTime);
		}
}
