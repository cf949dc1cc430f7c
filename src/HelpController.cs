/*
 * Shows animated tutorial hints while help is enabled. HelpTriggerScript sets static show flags,
 * and each frame Update picks the first hint whose show flag and canShow flag are both true,
 * checking roll, jump, right and left in that order. The chosen hint is made half transparent and
 * slid along a loop. When no hint is active, all four are hidden by zero alpha. The help
 * preference lives in PlayerPrefs and defaults to on, and mee points to the last awakened
 * instance.
 */
using UnityEngine;

public class HelpController : MonoBehaviour {
	public GUITexture jumpHelp;
	public GUITexture rollHelp;
	public GUITexture rightHelp;
	public GUITexture leftHelp;
	public static bool isHelpOn;
	
	public static bool canShowRoll=true;
	public static bool canShowJump=true;
	public static bool canShowRight=true;
	public static bool canShowLeft=true;
	
	public static HelpController mee;
	
	private float val;
	
	private Color _color;
	
	void Awake()
	{
		// On first run this stores the default, so the read that follows always finds a value.
		if(!PlayerPrefs.HasKey(GameEnums.canShowHelp))
		{
			PlayerPrefsX.SetBool(GameEnums.canShowHelp,true);
		}
		
		isHelpOn = PlayerPrefsX.GetBool(GameEnums.canShowHelp);
		
		mee=this;
		_color=Color.gray;
		jumpHelp.pixelInset = new Rect(0,0,Screen.width/4f,Screen.height/4f);
		rollHelp.pixelInset = new Rect(0,0,Screen.width/4f,Screen.height/-9f);
		rightHelp.pixelInset = new Rect(0,0,Screen.width/4f,Screen.height/4f);
		leftHelp.pixelInset = new Rect(0,0,Screen.width/4f,Screen.height/4f);
	}
	
	/// <summary>
	/// one and LookAfterMoving call each other through iTween's oncomplete, so once started the
	/// jump hint moves between x 0.8 and x 0.5 indefinitely.
	/// </summary>
	void one(){
		iTween.MoveTo(jumpHelp.gameObject, iTween.Hash("x",0.8f, "time", 1,"delay",0,"oncomplete","LookAfterMoving","oncompletetarget", gameObject));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!isHelpOn)
		return;
		
		if(HelpTriggerScript.showRollHelp&& canShowRoll)
		{
			
			// _color and val are shared by all four hints, so switching hints continues from
			// wherever val was left.
			_color.a=0.5f;
			rollHelp.color=_color;
			// The roll hint moves down 0.008 per frame and snaps back to 0.7 once its y drops
			// below 0.2. Movement is per frame, so its speed follows the frame rate.
			val -= 0.008f;
			
			if(rollHelp.transform.position.y < 0.2) val=0.7f;
			
			rollHelp.transform.position = new Vector3(rollHelp.transform.position.x,val,10);
			return;
		
		}
		
		else if(HelpTriggerScript.showJumpHelp && canShowJump)
		{
			
			_color.a=0.5f;
			jumpHelp.color=_color;
			val += 0.008f;
			
			// The jump hint runs the same loop upward, from 0.2 back after passing 0.7.
			if(jumpHelp.transform.position.y > 0.7) val=0.2f;
			
			jumpHelp.transform.position = new Vector3(jumpHelp.transform.position.x,val,10);
			return;
		
		}
		
		else if(HelpTriggerScript.showRightHelp&& canShowRight)
		{
			_color.a=0.5f;
			rightHelp.color=_color;
			val += 0.008f;
			
			if(rightHelp.transform.position.x > 0.7) val=0.2f;
			
			// The right and left hints take the jump hint's current y, so they share its height.
			rightHelp.transform.position = new Vector3(val,jumpHelp.transform.position.y,10);
			return;
		
		}
		
		else if(HelpTriggerScript.showLeftHelp && canShowLeft)
		{
			_color.a=0.5f;
			leftHelp.color=_color;
			val -= 0.008f;
			
			if(leftHelp.transform.position.x < 0.2) val=0.7f;
			
			leftHelp.transform.position = new Vector3(val,jumpHelp.transform.position.y,10);
			return;		
		}
		
		
		
		// This is reached only when no hint is active. Zero alpha hides all four without disabling
		// them.
		_color.a=0;
		rollHelp.color=_color;
		jumpHelp.color=_color;
		rightHelp.color=_color;
		leftHelp.color=_color;
		
	}
	void LookAfterMoving(){
		iTween.MoveTo(jumpHelp.gameObject, iTween.Hash("x",0.5f, "time", 1,"delay",0,"oncomplete","one","oncompletetarget", gameObject));
	}
}
