using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the screen out to a colour, loads the level, and fades back in. A call while a fade runs
/// is ignored.
/// </summary>
public class AutoFade : MonoBehaviour {
	private static AutoFade mInstance;
	private bool mFading;
	private Color mColor;

	private static AutoFade Instance {
		get {
			if (!mInstance) {
				mInstance = new GameObject("AutoFade").AddComponent<AutoFade>();
			}
			return mInstance;
		}
	}

	void Awake () {
		DontDestroyOnLoad(this);
	}

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		if (Instance.mFading) {
			return;
		}
		Instance.StartCoroutine(Instance.Fade(level, fadeOutTime, fadeInTime, color));
	}

	private IEnumerator Fade(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		mFading = true;
		mColor = color;
		mColor.a = 0;
		while (mColor.a < 1) {
			yield return null;
			mColor.a = Mathf.Clamp01(mColor.a + Time.deltaTime / fadeOutTime);
		}
		Application.LoadLevel(level);
		while (mColor.a > 0) {
			yield return null;
			mColor.a = Mathf.Clamp01(mColor.a - Time.deltaTime / fadeInTime);
		}
		mFading = false;
	}
}
