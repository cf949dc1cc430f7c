/*
 * Pause menu that mutes sound effects while shown. While the game is paused, it turns taps on its
 * buttons into reset, home or resume. Enabling and disabling it drives the sound state: OnEnable
 * forces SoundManager to mute and runs an ad action, and OnDisable restores the saved mute flag.
 */
using UnityEngine;
using System.Collections;

public class pauseScreen : MonoBehaviour {
	
	
	GUITexture menuBg;
	public Transform audioBtn;
	public SpriteRenderer resetBtn;
	public SpriteRenderer homeBtn; 
	public SpriteRenderer mGamesBtn; 
	public SpriteRenderer closeBtn; 
	
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	public string levelName;
	public Color selectedOverColor;
	
	// Use this for initialization
	void Start () {
		levelName=Application.loadedLevelName;
	}
	void OnEnable(){
		SoundManager.Instance.IsMute = true ;
		AdManager.instance.RunActions(AdManager.PageType.LF, 1, 0);
		print("OnEnable "+AudioListener.volume);
	}
	void OnDisable(){
		print("OnDisable "+AudioListener.volume);		
		SoundManager.Instance.IsMute = mute.mute1 ;

	}
	// Update is called once per frame
	void Update () {
		// Taps are ignored unless the play area reports a pause.
		if(!Gui_PlayArea.gamePause){
			return;
		}
		if(Input.GetMouseButtonDown(0)){
			ray = Gui_PlayArea.gui.UICamera.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast (ray,out hit)){
				print("hit to"+hit.transform.name);
		
				if(hit.transform.name=="reset"){
					// Time scale is set back to 1 before every exit, so the reloaded scene, the
					// menu or the resumed game doesn't inherit a stopped clock.
					Time.timeScale=1;
					resetFun();
				}

				if(hit.transform.name=="home"){
					Time.timeScale=1;
					Application.LoadLevel("Menu");
				}			

				if(hit.transform.name=="closebutton"){
					Time.timeScale=1;
					contineGame();
					BGSoundManager.Instance.PlayAudioClip(Gui_PlayArea.gui.GameBgSound);
				}
			
				if(hit.transform.name=="Tgame"){
				}
			
			
			
			}
			
		}
	}
	
	IEnumerator loadLevelWithDelay(string name) {
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel(name);
	}
	
	void contineGame(){
		
		// Deactivating first fires OnDisable at once, which copies mute.mute1 into SoundManager
		// before mute1 is cleared below.
		gameObject.SetActive(false);
		
		Time.timeScale = 1.0f;
		Gui_PlayArea.gamePause=false;
		if(mute.mute1){
			mute.mute1=false;
		}
	}	
	
	void resetFun() { 
		gameObject.SetActive(false);
		Time.timeScale = 1.0f;
		Gui_PlayArea.gamePause=false;
		
		
		
		// LoadLevel takes effect at the end of the frame, so the mute reset after it still runs.
		Application.LoadLevel(Application.loadedLevelName);
		if(mute.mute1){
			mute.mute1=false;
		}
		
		
	}
	
}
