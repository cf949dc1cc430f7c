using UnityEngine;

/// <summary>
/// Holds the level screen's mission popup.
/// </summary>
public class LevelsManager : MonoBehaviour {
	public static LevelsManager mee;
	public GameObject missionPopup;

	void Awake () {
		mee = this;
	}
}
