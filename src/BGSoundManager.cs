/*
 * Keeps one persistent, looping background-music player. Instance finds an existing component or
 * creates a GameObject to host one. Awake makes sure an AudioSource is present and keeps the
 * object across scene loads, and the remaining members act on that AudioSource.
 */
using UnityEngine;

public class BGSoundManager : MonoBehaviour
{
		private static BGSoundManager _instance;
		
		public static BGSoundManager Instance {
				get {
						// The scene search runs only while the cached reference is null, which
						// also includes after the object has been destroyed.
						if (_instance == null) {
								_instance = GameObject.FindObjectOfType<BGSoundManager> ();
						}

						if (_instance == null) {
								GameObject obj = new GameObject ("BGSoundManager");
								_instance = obj.AddComponent<BGSoundManager> ();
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
		
		public void PlayAudioClip (AudioClip audioClip)
		{
				if (GetComponent<AudioSource> ().isPlaying)
						GetComponent<AudioSource> ().Stop ();
				GetComponent<AudioSource> ().clip = audioClip;
				GetComponent<AudioSource> ().loop = true;
				GetComponent<AudioSource> ().Play ();
				// Each new clip loops and starts at volume 0.2, whatever an earlier SetVolume call
				// set.
				GetComponent<AudioSource> ().volume = 0.2f;
		}

		public void StopPlaying ()
		{
				if (GetComponent<AudioSource> ().isPlaying)
						GetComponent<AudioSource> ().Stop ();
		}

		public void SetVolume (float percent)
		{
				// The argument is a percentage, so 50 gives a volume of 0.5.
				GetComponent<AudioSource> ().volume = percent * 0.01f;
		}

		public void SetPitch (float percent)
		{
				GetComponent<AudioSource> ().pitch = percent;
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
