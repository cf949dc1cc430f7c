using UnityEngine;

public class characterSelTween : MonoBehaviour {
	/// <summary>
	/// The selected character's resource name; the game scene loads it.
	/// </summary>
	public static string charSelected;
}
