/*
 * Holds the data for one request row: its display fields, the user and request ids that
 * SelectRequest copies into MainMenu's lists, and its selection flags.
 */
using UnityEngine;

public class Request : MonoBehaviour {
	public TextMesh NameText;
	public TextMesh InfoText;
	public Renderer ProfilePic;
	[HideInInspector] public bool IsSelected;
	[HideInInspector] public bool IsExistedToSent;
	public string UserID;
	public string RequestID;

	private void Start () {}	
}
