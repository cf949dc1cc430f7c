/*
 * Toggles and saves a global mute flag, shows the matching sprite, and pushes the flag to both
 * sound managers.
 */
using UnityEngine;

public class mute : MonoBehaviour {

	public static bool mute1;
	public Sprite muteTex;
	public Sprite unMuteTex;
	// Use this for initialization
	void Awake () {
	
		// Stored as text: bool.Parse accepts the True/False that OnMouseDown writes, but throws on
		// any other string.
		mute1=bool.Parse(PlayerPrefs.GetString(GameEnums.isMuted,"false"));
		SetMuteTexture();

		Debug.Log("SetMuteTexture "+mute1);
		
	}
	

	void OnMouseDown () {
		mute1 = !mute1 ;
		PlayerPrefs.SetString(GameEnums.isMuted,mute1.ToString());
		SetMuteTexture();
	}
	
	void  SetMuteTexture (){
		if (mute1)
			transform.GetComponent<SpriteRenderer>().sprite = muteTex ;
		else		
			transform.GetComponent<SpriteRenderer>().sprite = unMuteTex ;
			
			// Despite the indentation, these two lines run in both branches.
			SoundManager.Instance.IsMute = mute1;
			BGSoundManager.Instance.IsMute=mute1;
	}
	
	
}
