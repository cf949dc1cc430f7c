/*
 * Drives a multiplayer opponent runner on a three-lane track. While StopRun is false, Update
 * raycasts for ground, checks for a fall into water, sets the rigidbody's forward velocity and
 * eases the child myplayer toward the lane in currentIndex. The overridden RightTurn, LeftTurn,
 * Jump and Roll change that index, add forces and set animator flags that delayed coroutines later
 * clear. Obstacle hits and drops below -6 call Fall. In multiplayer while playing, Fall calls
 * Restart2, which returns the runner to the last startPoint trigger it passed, or drops it below
 * the track when it is 200 or more units from the hero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Opponent : BasePlayerForMulti
{
	public GameObject Coineffect;
	int tapDistance;

	public AudioClip fallClip;
	public AudioClip coinClip;
	public AudioClip jumpClip;
	public AudioClip runClip;
	public AudioClip slideClip;
	public AudioClip loopcoinClip;
	public AudioClip magnetClip;
	
	public float[] myPlayerPos;
	int safeTheme = 18;
	
	GameObject testCoin;
	
	public GameObject opponentArrow;
	
	public Transform center;
	int turnRight;
	int turnLeft;
	public GameObject L;
	public GameObject R;
	
	public bool isGround;
	
	float force=1000.0f;
	public float speed = 1f;
	Vector3 axis = Vector3.up;
	public float rotationSpeed = 10f;
	Ray ray;
	
	 LoopTrackCs lt;
	public float PlayerVelocity;
	bool feltDown=false;
	
	public ParticleEmitter waterPartcls;
	
	float XX;
	float YY;
	float tempx;
	float tempy;
	float minimumDrag =20;
	float spee = 1;
	 
	bool canPlayerMove =false;
	Vector3 fallPos;
	public static float inuputNumber;
	
	public static bool runningfirst;
	bool activeInput;
	Vector2 currentPos;
	bool moveIt = true;
	
	bool InAir;
	float maxJumpHeight = 10;
	float jumpSpeed = 7;
	float fallSpeed = 12;
	float groundHeight;
	Vector3 groundPos;
	public bool inputJump;
	float tempBoosterSpeed;
	public  static bool boosterEnabled;
	Vector3 playerRestore;
	Vector3 playerRestore2;
	int restoreIndex;
	
	
	bool playlooptrack;
	
	public static bool magnetEnabled;
	public float playerY;
	
	float currentCoinsYPos;
	float currentPlayerSpeed;

	public static bool gototry = false;

	// Use this for initialization
	void Start ()
	
	{
	
		// Index 1 is the middle of the three lanes in positionArray.
		currentIndex = 1;
		printMy.printMyResult("**change Player StartIndex to " + currentIndex);
		if (boosterRocket)
			boosterRocket.SetActive(false);

		// In multiplayer the speed comes from the track and StopRun starts true, so Update does
		// nothing until StopRun is cleared elsewhere. Single player uses a fixed speed of 60.
		if (!MenuPage.isSinglePlayer) {
			PlayerVelocity = LoopTrackCs.looptrackCs.characterSpeed;

		} else {
			PlayerVelocity = 60.0f;

		}

		if (!MenuPage.isSinglePlayer) {
			StopRun=true;
		}
		
		
		
		// Each lane target takes its x from myPlayerPos, which needs at least three entries, and
		// its y and z from myplayer at start. Only the x is read later.
		positionArray = new Vector3[3];
	
		positionArray[0] = new Vector3(myPlayerPos[0], myplayer.transform.position.y, myplayer.transform.position.z);
		positionArray[1] = new Vector3(myPlayerPos[1],myplayer.transform.position.y, myplayer.transform.position.z);
		positionArray[2] = new Vector3(myPlayerPos[2],myplayer.transform.position.y, myplayer.transform.position.z);






		// These thresholds scale with screen width. For example, a 1080-pixel-wide screen gives 54
		// and 36.
		tapDistance = Screen.width/20;
		minimumDrag = Screen.width/30;



		
		waterPartcls = LoopTrackCs.looptrackCs.waterDrops;
		 feltDown=false;
		 testCoin = GameObject.FindGameObjectWithTag("Coin");
		opponentArrow.SetActive(false);
	}
	
	// Update is called once per frame
	void Update()
	{

		if (!StopRun)
		{
			//initializing ray on ground
			
			isGround = false;

			
			// isGround was just cleared, so it stays false when the ray misses or hits no collider
			// whose tag contains Ground.
			rayGround();
			
			//checking whether the gameobject has fallen off the ground
			
			groundCode();
			//setting vertical velocity of obj
			
			velocityCode();
		
		}
				
	}
	
	void velocityCode()
	{
		if (GetComponent<Rigidbody>())
		{
			// Only the vertical velocity is kept, so gravity and jump forces still act, while x is
			// zeroed and z is forced to PlayerVelocity every frame.
			GetComponent<Rigidbody>().velocity = new Vector3(0,GetComponent<Rigidbody>().velocity.y,PlayerVelocity);
		}
		if (moveIt)
		{
			
			// A Lerp factor of 5 times deltaTime closes about a twelfth of the gap per frame at 60
			// fps, so lane changes ease in rather than snap.
			myplayer.transform.position = Vector3.Lerp(myplayer.transform.position,new Vector3(positionArray[currentIndex].x,myplayer.transform.position.y,myplayer.transform.position.z),5*Time.deltaTime);
		}
	}
	
	void rayGround()
	{
		RaycastHit hit;
			// The 4-unit ray starts at the child myplayer but points along this object's down
			// direction.
			if (Physics.Raycast(myplayer.transform.position, -transform.up, out hit, 4f))
			{
				Debug.DrawRay(myplayer.transform.position, -transform.up, Color.red);




				if (hit.collider.tag.Contains("Ground"))
				{
					isGround = true;

					
				}
				else
				{
					isGround = false;
				}
			}
	}
	
	void groundCode()
	{
		if (!isGround)
		{
			// Below -6 with no ground counts as falling into water; one fall at a time, until Fall
			// clears feltDown.
			if (transform.position.y < -6)
			{
				
				if (!feltDown) StartCoroutine(FallDown());
				// The particles move to the position saved on the previous frame, and only then is
				// fallPos refreshed to 2 units below the runner.
				waterPartcls.transform.position = fallPos;
				fallPos = myplayer.transform.position - new Vector3(0,2,0);
				feltDown=true;
			}
		}
	}
	
	IEnumerator FallDown()
	{
		yield return new WaitForSeconds(0.1f);
		waterPartcls.emit = false;
		
		Fall();
	}
	
	//switching lane to right lane
	public override void RightTurn()
	{
		if (isGround&&!boosterEnabled)
		{
			// On the ground and without the booster, a lane change also gives a small upward hop.
			GetComponent<Rigidbody>().AddForce(Vector3.up * 20000f);
		}
		
		// The index is clamped to the range 0 to 2. Turning right in lane 2 keeps lane 2 but still
		// hops and plays the animation.
		currentIndex++;
		if (currentIndex <= 0) {
			currentIndex = 0;
		}
		if (currentIndex >= 2) {
			currentIndex = 2;
		}
		anim.SetBool("RightTurn",true);
		// comeDown clears all the movement flags after the delay, unless the runner has stopped by
		// then.
		StartCoroutine(comeDown(0.2f));
	}
	
	//switching lane to left lane
	public override void LeftTurn()
	{
		if (isGround&&!boosterEnabled)
		{
			GetComponent<Rigidbody>().AddForce(Vector3.up * 20000f);
		}

		currentIndex--;
		if (currentIndex <= 0) {
			currentIndex = 0;
		}
		if (currentIndex >= 2) {
			currentIndex = 2;
		}
		anim.SetBool("LeftTurn",true);
		StartCoroutine(comeDown(0.2f));
		
	}
	
	//jump method
	public override void Jump ()
	{
		
		if (isGround&&!boosterEnabled)
		{
			
			
			GetComponent<Rigidbody>().AddForce(Vector3.up * 32000f);
			// This if guards only the SetBool call; comeDown starts on every grounded jump.
			if (!StopRun)
            anim.SetBool("Jump",true);
            StartCoroutine(comeDown(.6f));
			
		}
		
	}
	
	//slide onground when player is on ground
	public override void Roll()
 	{		
 		
	if(!boosterEnabled){
		// In the air, Roll pushes the runner down instead of sliding.
		if (!isGround){
			
			GetComponent<Rigidbody>().AddForce(Vector3.down * 30000f);
			
			
		}
		else{
			
			anim.SetBool("Roll",true);
			StartCoroutine(SlideDown(0.8f));
			
			
		}}
		
	}

	
	//fall method
	public  void Fall()
	{
		
		// Clearing feltDown lets a later drop below -6 start FallDown again.
		StopRun = true;
		feltDown = false;
		
		if (GetComponent<Rigidbody>()&&anim)
		{
			
			GetComponent<Rigidbody>().AddForce(0,0,-30000);
			anim.SetBool("Dead",true);
			anim.SetBool("Jump",false);
			anim.SetBool("LeftTurn",false);
			anim.SetBool("RightTurn",false);
			anim.SetBool("Roll",false);
			anim.SetBool("Idle",false);
			GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);

		}
		
		if(!MenuPage.isSinglePlayer){
			// The runner is restored only while the multiplayer game state is Playing.
			if(MironoMultiManager.MyGameState == MironoMultiManager.GameState.Playing){
		
				Restart2();
			}
		}
		
	}
	
	
	//restart method
	public void Restart2()
	{
		
		// Near the hero, the runner is put back at the last startPoint in its saved lane.
		// Otherwise it is dropped to a y of -10, below the -6 line that groundCode checks.
		if(Vector3.Distance(transform.position,LoopTrackCs.MyHeroTransform.position) < 200){
			
			print ("revertall"+StopRun);
			
			
			StopRun=false;
			
			
				if (GetComponent<Rigidbody>()){
		transform.GetComponent<Rigidbody>().useGravity=true;
		
		}
			
			// y is fixed at 1, while x and z come from the last startPoint trigger.
			transform.position = new Vector3(playerRestore.x, 1, playerRestore.z);
			
			currentIndex = restoreIndex;
			
			myplayer.transform.position = new Vector3(playerRestore2.x, myplayer.transform.position.y, myplayer.transform.position.z);
			
			anim.SetBool("Jump",false);
			anim.SetBool("LeftTurn",false);
			anim.SetBool("RightTurn",false);
			anim.SetBool("Roll",false);
			anim.SetBool("Dead",false);
			
			
			
			
			
			if (GetComponent<Rigidbody>()){
			GetComponent<Rigidbody>().useGravity=true;
		}
			
			
		}
		else{
			StopRun=false;
			
			
			if (GetComponent<Rigidbody>()){
		transform.GetComponent<Rigidbody>().useGravity=true;
		
		}
			
			
			anim.SetBool("Jump",false);
			anim.SetBool("LeftTurn",false);
			anim.SetBool("RightTurn",false);
			anim.SetBool("Roll",false);
			anim.SetBool("Dead",false);
			transform.position = new Vector3(transform.position.x, -10, transform.position.z);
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
		
		if(!StopRun){
			anim.SetBool("Jump",false);
			anim.SetBool("LeftTurn",false);
			anim.SetBool("RightTurn",false);
			anim.SetBool("Roll",false);
			anim.SetBool("Dead",false);
			
		}
		
		
		
	}
	
	IEnumerator stoploopsound(){
		
		yield return new WaitForSeconds(0.2f);
		playlooptrack = false;
	
	}
	void OnTriggerEnter(Collider col){
		// An Obstacle hit fells the opponent only in multiplayer and when the booster is off.
		if(col .tag == "Obstacle" && !MenuPage.isSinglePlayer &&!boosterEnabled){
			Fall();
			print ("Hit with Obstacle in opponent Script");
		}


		if(col.gameObject.name == "camNormalTrigger"){
			StartCoroutine(getCameraDown());

		}
		 
	
	
		if(col.tag =="Ramp"){
			SmoothFollowCs.mee.runOnGround = false;
			playerY = myplayer.transform.position.y;
		}
		
		// A slide obstacle is survived only while the Roll flag is set.
		if (col.tag == "SlideObstacle" && !MenuPage.isSinglePlayer && !anim.GetBool("Roll"))
		{
			
			
			Fall(); 
			
		}
		
		
		if(col.tag == "startPoint"){
			playerRestore = col.transform.position;
			playerRestore2 = myplayer.transform.position;
			// The startPoint's x picks the lane: above 1 gives index 2, between -1 and 1 gives 1,
			// and below -1 gives 0. An x of exactly 1 or -1 leaves restoreIndex unchanged.
			if(col.transform.position.x > 1){
				restoreIndex = 2;
			}
			else if(col.transform.position.x < 1 && col.transform.position.x > -1){
				restoreIndex = 1;
			}
			else if(col.transform.position.x < -1){
				restoreIndex = 0;
			}
		}
		
		
	}
	
	IEnumerator magnetDelay(){
		yield return new WaitForSeconds(15.0f);
		magnetEnabled =false;
		SmoothFollowCs.mee.magnetIcon.transform.position = Vector3.zero;
	}

	void OnCollisionEnter(Collision cols){
		if(cols.gameObject.name == "Box005"&&!boosterEnabled){
			
			Fall();
		}

		if(cols.gameObject.tag == "MainPlayer")
		{
			print("Ignore Collision coz its player");

		
		}

		if(cols.gameObject.name == "ramp"){
		SmoothFollowCs.mee.runOnGround = false;
		SmoothFollowCs.mee.runOnballs = false;
		playerY = myplayer.transform.position.y;
		}

		if(cols.gameObject.name == "ramp2"){
		
		SmoothFollowCs.mee.runOnGround = false;
		SmoothFollowCs.mee.runOnballs = true;
		playerY = myplayer.transform.position.y;
		}
	}
	IEnumerator getCameraDown()
	{
		yield return new WaitForSeconds(1.5f);
		
			SmoothFollowCs.mee.runOnGround = true;
	}
	
	IEnumerator removeBooster()
	{
		yield return new WaitForSeconds(10f);
		// After 10 seconds the booster ends: gravity and speed are restored, and a second later
		// the camera goes back to ground mode.
		PlayerVelocity = tempBoosterSpeed;
		boosterEnabled = false;
		this.GetComponent<Rigidbody>().useGravity = true;
		anim.SetBool("Fly",false);
		PlayerVelocity = currentPlayerSpeed;
		StartCoroutine(changeCamAngle("cam1"));
		
	}
	
	IEnumerator changeCamAngle(string str)
	{
		yield return new WaitForSeconds(1);
		
		// Any string other than cam1 or cam2 leaves the camera unchanged.
		if (str == "cam1")
		{
			SmoothFollowCs.mee.runOnGround = true;
		}
		else if (str == "cam2")
		{
			SmoothFollowCs.mee.runOnGround = false;
		}
	}
}
