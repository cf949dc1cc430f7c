/*
 * Loads the scene named in the static NextScene 0.3 seconds after this object starts, so other
 * code can change NextScene before this scene is loaded.
 */
using UnityEngine;
using System.Collections;

public class Wait : MonoBehaviour
{
	public static string NextScene = "MainMenu";
	
	IEnumerator Start()
	{
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel(NextScene);
	}
}
