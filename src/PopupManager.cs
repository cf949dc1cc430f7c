using UnityEngine;

/// <summary>
/// Shows and hides the loading spinner (the object with charSelectLoader) and the popups.
/// </summary>
public class PopupManager : MonoBehaviour {
	public static PopupManager mee;
	public GameObject blurBoard;
	public GameObject loadingAnim;
	public GameObject[] popups;

	void Awake () {
		mee = this;
	}

	public void showLoadingAnim()
	{
		loadingAnim.SetActive(true);
	}

	public void endLoadingAnim()
	{
		loadingAnim.SetActive(false);
	}

	public void hideAllPopups()
	{
		foreach(GameObject popup in popups)
		{
			popup.SetActive(false);
		}
	}
}
