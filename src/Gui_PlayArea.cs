using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game HUD: the distance label, the game music, and the pause button, found by name through
/// the UI camera.
/// </summary>
public class Gui_PlayArea : MonoBehaviour {
	public static Gui_PlayArea gui;
	public static bool gamePause;
	public Text distanceTxt;
	public Camera UICamera;
	public AudioClip GameBgSound;
	public GameObject pausePanel;
	RaycastHit hit;

	void Awake () {
		gui = this;
		gamePause = false;
	}

	void Start () {
		BGSoundManager.Instance.PlayAudioClip(GameBgSound);
	}

	void Update () {
		if(gamePause || !Input.GetMouseButtonDown(0))
		{
			return;
		}
		if(Physics.Raycast(UICamera.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform.name == "pause")
		{
			gamePause = true;
			Time.timeScale = 0;
			BGSoundManager.Instance.StopPlaying();
			pausePanel.SetActive(true);
		}
	}
}
