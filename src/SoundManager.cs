/*
 * Plays one-shot effects on a single AudioSource kept across level loads; Instance reuses one
 * found in the scene or creates one, and Awake adds the AudioSource when missing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
		private static SoundManager _instance;

		public static SoundManager Instance {
				get {
						if (_instance == null) {
								_instance = GameObject.FindObjectOfType<SoundManager> ();
						}

						if (_instance == null) {
								GameObject obj = new GameObject ("SoundManager");
								_instance = obj.AddComponent<SoundManager> ();
						}

						return _instance;
				}
		}

		void Awake ()
		{
				if (!GetComponent<AudioSource> ())
						gameObject.AddComponent<AudioSource> ();
				DontDestroyOnLoad (this);
		}

		/// <summary>
		/// Plays the effect once at the given volume.
		/// </summary>
		public void PlayAudioClip (AudioClip audioClip, float volume)
		{
				// Replacing the clip means a new call cuts off an effect still playing.
				GetComponent<AudioSource> ().clip = audioClip;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().volume = volume;
				GetComponent<AudioSource> ().Play ();
		}

		public bool IsMute {
				get {
						return GetComponent<AudioSource> ().mute;
				}
				set {
						GetComponent<AudioSource> ().mute = value;
				}
		}
}
