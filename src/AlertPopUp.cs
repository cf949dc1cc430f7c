using UnityEngine;

/// <summary>
/// The store's message popup.
/// </summary>
public class AlertPopUp : MonoBehaviour {
	public static AlertPopUp mee;
	public TextMesh AlertTxt;
	public GameObject alertPop;

	void Awake () {
		mee = this;
	}

	public void showStoreAletPop()
	{
		alertPop.SetActive(true);
	}
}
