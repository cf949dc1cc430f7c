using UnityEngine;

/// <summary>
/// The mission popup, shown at scale one, and the mission state: the power-ups placed when
/// missions are off, and the current mission number.
/// </summary>
public class missionsScript : MonoBehaviour {
	public static bool missionsEnabled;
	public static int missionNumber = 1;
	public static int[] powerUpIndexes;
	public static missionsScript mee;
	public GameObject[] powerUps_NoMissions;
	public TextMesh wordTxt;

	void Awake () {
		mee = this;
	}

	public void nextMission()
	{
		missionNumber++;
	}

	public void closeMissionPop(bool close)
	{
		if(close)
		{
			transform.localScale = Vector3.zero;
		}
	}
}
