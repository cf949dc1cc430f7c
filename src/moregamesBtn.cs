/*
 * On click, opens the store's search for a fixed query and plays the button sound at volume 0.6.
 */
using UnityEngine;

public class moregamesBtn : MonoBehaviour {
	GameObject count;
	GUIText countext;
	GUITexture notification;
	public AudioClip BtnSound;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown(){

			Debug.Log("more games");
		Application.OpenURL ("market://search?q=bribevia");
		
		SoundManager.Instance.PlayAudioClip(BtnSound,0.6f);  
			
	}
	
}
