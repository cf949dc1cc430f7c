/*
 * Keeps its GameObject alive across scene loads, set in Awake.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
	void Awake(){
		GameObject.DontDestroyOnLoad (this.gameObject);
	}
}
