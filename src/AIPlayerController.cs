/*
 * Runs a three-lane runner character. While running, each frame it eases the child model toward
 * the x position of the current lane, holds a fixed forward velocity and casts a short ray down to
 * check for ground. The move overrides change currentIndex, push the rigidbody and raise animator
 * flags, and delayed coroutines later clear those flags. Obstacles or a drop below y = -4 lead to
 * Fall, which calls Restart2 to return the runner to the position that the last startPoint trigger
 * stored. In multiplayer the runner starts stopped, and it is teleported forward whenever it
 * trails PlyerMStright.playerStraight by more than 70 units.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class AIPlayerController : BasePlayerForMulti {
	public GameObject Coineffect;
	/// <summary>
	/// Start sets this to Screen.width/20 using integer division, so a 1080-pixel screen gives 54.
	/// </summary>
	int tapDistance ;
	public AudioClip fallClip;  
	public AudioClip coinClip;
	public AudioClip jumpClip;
	public AudioClip runClip;
	public AudioClip slideClip;
	public AudioClip loopcoinClip;
	public AudioClip magnetClip;
	/// <summary>
	/// Holds the x coordinates of lanes 0, 1 and 2. Start reads indices 0 to 2, so the array needs
	/// at least three entries.
	/// </summary>
	public float [] myPlayerPos;
	float force = 1000f;
	public float speed = 1f ;
	GameObject testCoin;
	public GameObject playerArrow;
	
	public static AIPlayerController mee;
	Collider plyerCollider ;
	public Transform center; // center point for functions 
	public static AIPlayerController playerStraight;
	
	// gameObject references to turn.
	private int turnRight=0; 
	private int turnLeft=0; 
	//turn direction L or R
	public GameObject L;
	public GameObject R; 
	
	
	//Checking we are standing on ground or not
	public bool isGround = false;
	
	//drag and fiction
	Vector3 axis = Vector3.up;    // the axis to rotate about
	public float rotationSpeed = 10; // the speed in degrees to rotate.
	public float PlayerVelocity = 250;
	/// <summary>
	/// Start replaces this with Screen.width/30, also integer division, so a 1080-pixel screen
	/// gives 36.
	/// </summary>
	float minimumDrag = 20f;// this is the minimum drag distance before something happens.
	
	Ray ray;
	private LoopTrackCs lt;
	
	#region Networking_Temporarily
	//for multiplayer
	byte[] readyPacket = new byte[1]; 
	byte[] mPosPacket = new byte[1]; 
	bool feltDown=false ;
	#endregion
	public ParticleEmitter waterPartcls;
	
	float XX;
	float YY;
	float tempx;
	float tempy;
	bool canPlayerMove;
	float currentTime;
	float syncTime;
	bool addedEvent;
	bool once;
	float settledowntime;
	Vector3 tempPoss;
	Vector3 fallPos;
	public static float inuputNumber;
	public static bool runningfirst;
	bool activeInput;
	Vector2 currentPos;
	bool InAir;
	float tempBoosterSpeed;
	public static bool boosterEnabled;
	Vector3 playerRestore;
	Vector3 playerRestore2;
	int restoreIndex;
	bool playlooptrack;
	public static bool magnetEnabled;
	public float playerY;
	float currentCoinsYPos;
	float currentPlayerSpeed;
	float spee = 1f;
	bool moveIt = true;
	
	
	// Use this for initialization
	private void Start () {
		mee =this ;
		// Every run starts in the middle lane.
		currentIndex =1;
		
		print("**change Player StartIndex to "+ currentIndex);
		if(MenuPage.isSinglePlayer ==false)
		{
			// With StopRun set, Update skips lane easing, the ground check and forward velocity
			// until something clears the flag.
			StopRun =true ;
		}
		
		// Only the x of each entry is read later. The y and z come from the model's spawn
		// position.
		positionArray = new Vector3[3];
		positionArray[0] =new Vector3( myPlayerPos[0],myplayer.transform.position.y,myplayer.transform.position.z);
		positionArray[1] =new Vector3(myPlayerPos[1],myplayer.transform.position.y,myplayer.transform.position.z);
		positionArray[2] =new Vector3(myPlayerPos[2],myplayer.transform.position.y,myplayer.transform.position.z);
		playerStraight =this ; 
		tapDistance =Screen.width/20 ;
		minimumDrag =Screen.width/30 ;
		waterPartcls=LoopTrackCs.looptrackCs.waterDrops ;
		feltDown =false;
		testCoin = GameObject.FindGameObjectWithTag("Coin");
		playerArrow.SetActive(false);
		print("balamu my game mode is "+ MenuPage.isSinglePlayer);
		
		MironoMultiManager.MyGameState=MironoMultiManager.GameState.Playing;
		settledowntime=Time.time;
		
		mee =this;
		myttpic.SetActive(false);
		// Layers 10 and 11 stop colliding one second after start. IgnoreLayerCollision is global,
		// so it affects every object on those layers.
		Invoke ("IgnoreColsWithPlayer",1	);
	}

	private void IgnoreColsWithPlayer()
	{
		Physics.IgnoreLayerCollision (11, 10);
	}
	
	void Update () {
		// The once flag makes the multiplayer idle animation run on the first Update only.
		if(once == false)
		{
			if(MenuPage.isSinglePlayer ==false)
			{
				idleAnimation();
			}
			once =true;
		}
		if(StopRun == false)
		{
			if(moveIt ==true)
			{
				// Each frame the model moves 5*deltaTime of the remaining gap. At 60 fps that is
				// about 8% per frame, so it approaches the lane smoothly without landing exactly
				// on it.
				myplayer.transform.position=Vector3.Lerp(myplayer.transform.position,new Vector3( positionArray[currentIndex].x,myplayer.transform.position.y,myplayer.transform.position.z ),5*Time.deltaTime);
			}

			// isGround is reset every frame. Only a collider tagged Ground within 4 units below
			// counts, so standing on anything else reads as airborne.
			isGround = false;
			RaycastHit hit;
			if (Physics.Raycast(myplayer.transform.position, -transform.up, out hit , 4))
			{
				Debug.DrawRay(myplayer.transform.position,-transform.up,Color.red);
				
				if(hit.collider.tag == "Ground")
				{
					isGround = true;
				}
			}
			if(isGround ==false)
			{
				// Falling below y = -4 while airborne sends the player back to the last
				// checkpoint, once until Fall clears feltDown.
				if(transform.position.y < -4 )
				{
					if(!feltDown) StartCoroutine(FallDown());
					fallPos=myplayer.transform.position-new Vector3(0f,2f,0f);
					feltDown=true ;
				}
			}
			// This overwrites x and z every frame but keeps y, so jump and roll forces act only
			// vertically.
			GetComponent<Rigidbody>().velocity = new Vector3(0,GetComponent<Rigidbody>().velocity.y,PlayerVelocity);
			
			
		}
		if(MenuPage.isSinglePlayer == false)
		{
			// Example: if the other runner is at z=200 and this one is at z=125, then 125 < 130,
			// so this runner moves to z=190 and copies the other's lane.
			if(transform.position.z < PlyerMStright.playerStraight.transform.position.z  -70)
			{
				transform.position =PlyerMStright.playerStraight.transform.position-new Vector3(0,0,10);
				currentIndex=PlyerMStright.playerStraight.currentIndex;
			}
		}
	}
	private IEnumerator FallDown()
	{
		yield return new WaitForSeconds(0.1f);
		GetComponent<AudioSource>().clip = fallClip; 
		Fall();
	}
	public override void  RightTurn()
	{
		
		print(isGround +"isGround");
		if(isGround == true )
		{
			// The runner hops only when grounded. The lane changes either way.
			GetComponent<Rigidbody>().AddForce (Vector3.up * 15000);
		}
		
		currentIndex++;
		// The index is clamped to lanes 0 to 2. For example, turning right from lane 2 gives 3,
		// which is clamped back to 2.
		if(currentIndex <=0)currentIndex=0;
		if(currentIndex >=2)currentIndex=2;
		if(PlyerMStright.IsInWaterSlide == false )
		{
			anim.SetBool("RightTurn",true);
			StartCoroutine(comeDown(0.2f));
		}
	}
	public override void LeftTurn()
	{
		if(isGround == true )
		{
			GetComponent<Rigidbody>().AddForce (Vector3.up * 15000);
		}
		
		currentIndex--;
		if(currentIndex <=0)currentIndex=0;
		if(currentIndex >=2)currentIndex=2;
		if(PlyerMStright.IsInWaterSlide == false )
		{
			anim.SetBool("LeftTurn",true);
			StartCoroutine(comeDown(0.2f));
		}
	}
	
	public override void Jump()
	{
		
		// A jump needs ground contact, no booster and no water slide. comeDown clears the Jump
		// flag after 0.6 s.
		if(isGround == true && boosterEnabled == false && PlyerMStright.IsInWaterSlide == false)
		{
			GetComponent<Rigidbody>().AddForce (Vector3.up * 32000);
			if(StopRun == false)
			{
				anim.SetBool("Jump",true);
			}
			
			StartCoroutine(comeDown(0.6f));
		}
		
	}
	public override void Roll()
	{
		if(PlyerMStright.IsInWaterSlide == false && boosterEnabled == false)
		{
			// In the air, a roll slams the runner down instead. On the ground the Roll flag stays
			// set for 0.8 s, and during that time SlideObstacle triggers do not call Fall.
			if(isGround == false)
			{
				GetComponent<Rigidbody>().AddForce (Vector3.down * 30000);
			}
			else
			{
				anim.SetBool("Roll",true);
				
				StartCoroutine(SlideDown(0.8f));
			}
		}
	}
	
	
	
	public void Fall()
	{
		StopRun=true;
		// Clearing feltDown lets the next drop below -4 start FallDown again.
		feltDown=false;
		if(GetComponent<Rigidbody>() && anim )
		{
			GetComponent<Rigidbody>().AddForce (0,0,-30000);
			anim.SetBool("Dead",true);
			anim.SetBool("Jump",false);
			anim.SetBool("LeftTurn",false);
			anim.SetBool("RightTurn",false);
			anim.SetBool("Roll",false);
			anim.SetBool("Idle",false);
			GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		}
		
		// Restart2 runs in the same call, so StopRun and the Dead flag are cleared again straight
		// away.
		Restart2();
	}
	
	#region functionsToFinishLevel
	
	public bool iwonmatch=false;
	public static bool gototry=false;
	
	#endregion
	private IEnumerator delayforTryAgain()
	{
		yield return new WaitForSeconds(2);
		
		Application.LoadLevel("TryAgain");
	}
	
	public void Restart2()
	{
		
		StopRun=false;
		transform.GetComponent<Rigidbody>().useGravity=true;
		StartCoroutine(comeDown(0.1f));
		// The root goes back to the stored startPoint x and z with y fixed at 1. Before any
		// startPoint is hit, the stored values are the zero vector and lane 0.
		transform.position = new Vector3(playerRestore.x,1,playerRestore.z) ;
		// The lane index is restored together with the position. Otherwise Update's easing would
		// drag the model toward the old lane.
		currentIndex=restoreIndex;
		myplayer.transform.position =new Vector3(playerRestore2.x,myplayer.transform.position.y,myplayer.transform.position.z); 
		anim.SetBool("Jump",false);
		anim.SetBool("LeftTurn",false);
		anim.SetBool("RightTurn",false);
		anim.SetBool("Roll",false);
		anim.SetBool("Idle",false);
		anim.SetBool("Dead",false);
	}
	IEnumerator SlideDown(float time)
	{
		yield return new WaitForSeconds(time);
		anim.SetBool("Roll",false);
	}
	
	IEnumerator comeDown(float delay)
	{

		yield return new WaitForSeconds(delay);
		// The flags are cleared only while running, so a stopped runner keeps its pose.
		if(StopRun == false)
		{
			anim.SetBool("Jump",false);
			anim.SetBool("LeftTurn",false);
			anim.SetBool("RightTurn",false);
			anim.SetBool("Roll",false);
			anim.SetBool("Dead",false);
		}
	}
	
	
	IEnumerator stoploopsound()
	{
		yield return new WaitForSeconds(0.2f);
		playlooptrack=false;
	}
	
	private void OnTriggerEnter( Collider col ){
		
		if(col.tag == "Obstacle")
		{
			if(boosterEnabled == false)
			{
				Fall();
				
			}
		}
		// The finish counts only while the shared game state is Playing.
		if(col.tag == "TheEnd" && MironoMultiManager.MyGameState == MironoMultiManager.GameState.Playing)
		{
			finishGameNew();
			
			MironoMultiManager.mee.FinishRace(); // it means finishGameNew Function defined in MultiManager
			print("mirono Hits with end tag" +transform.name);
			
		}
		if(col.gameObject.name == "camNormalTrigger")
		{
			StartCoroutine(getCameraDown());
		}
		if(col.tag == "Ramp")
		{
			// A ramp switches the camera off ground mode, and camNormalTrigger switches it back
			// 1.5 s later.
			SmoothFollowCs.mee.runOnGround = false;
			playerY = myplayer.transform.position.y;
		}
		if(col.tag == "SlideObstacle")
		{
			if(boosterEnabled == false && anim.GetBool("Roll")== false)
			{
				Fall();
			}
			
		}
		if(col.tag == "startPoint")
		{
			playerRestore = transform.position;
			playerRestore2 =myplayer.transform.position;
			// The restore lane comes from the trigger's x: above 5 gives lane 2, between -5 and 5
			// gives lane 1, below -5 gives lane 0. An x of exactly 5 or -5 keeps the previous
			// value.
			if(col.transform.position.x > 5)
			{
				restoreIndex =2;
			}
			else if(col.transform.position.x < 5 && col.transform.position.x > -5)
			{
				restoreIndex =1;
			}
			else if(col.transform.position.x < -5)
			{
				restoreIndex =0;
			}
		}
	}
	
	private IEnumerator magnetDelay()
	{
		// After 15 s this clears the shared static magnetEnabled flag and moves the magnet icon to
		// the origin.
		yield return new WaitForSeconds(15);
		magnetEnabled = false;
		SmoothFollowCs.mee.magnetIcon.transform.position = Vector3.zero; 
	}
	
	void OnCollisionEnter(Collision cols){
		
		// Only an object named exactly Box005 causes a fall on contact.
		if(cols.gameObject.name == "Box005")
		{
			if(boosterEnabled == false)
			{
				GetComponent<AudioSource>().clip = fallClip; 
				Fall();
				
			}
		}
		
	}
	
	
	private IEnumerator getCameraDown()
	{
		yield return new WaitForSeconds(1.5f);
		SmoothFollowCs.mee.runOnGround = true;
	}
	private IEnumerator removeBooster()
	{
		yield return new WaitForSeconds(10);
		// PlayerVelocity is assigned twice here, so currentPlayerSpeed is the value that remains.
		PlayerVelocity =tempBoosterSpeed ;
		boosterEnabled = false;
		GetComponent<Rigidbody>().useGravity = true;
		anim.SetBool("Fly",false);
		PlayerVelocity =currentPlayerSpeed ;
		// The camera returns to ground mode one second after the booster ends.
		StartCoroutine(changeCamAngle("cam1"));
	}
	
	private IEnumerator changeCamAngle(string str)
	{
		yield return new WaitForSeconds(1);
		// Any string other than cam1 or cam2 does nothing after the delay.
		if(str == "cam1")
		{
			SmoothFollowCs.mee.runOnGround = true;
		}
		else if(str == "cam2")
		{
			SmoothFollowCs.mee.runOnGround = false;
		}
	}
}
