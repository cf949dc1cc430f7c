/*
 * Exposes a reference to a send-lives object for a request list through the inspector.
 */
using UnityEngine;

public class RequestListDat : MonoBehaviour {
	public GameObject SendLives;
}
