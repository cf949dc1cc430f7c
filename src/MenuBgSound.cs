using UnityEngine;

/// <summary>
/// Plays the menu music through BGSoundManager.
/// </summary>
public class MenuBgSound : MonoBehaviour {
	public static MenuBgSound mee;
	public AudioClip menuMusic;

	void Awake () {
		mee = this;
	}

	public void PlaySound()
	{
		BGSoundManager.Instance.PlayAudioClip(menuMusic);
	}
}
