/*
 * Keeps a static two-entry texture table: the renderer's starting texture at index 0 and
 * AcceptTexture at index 1. SetTexture swaps the last-started instance's texture using
 * MainMenu.ActiveRequestsList as the index, so that value has to be 0 or 1.
 */
using UnityEngine;

public class LivesHandler : MonoBehaviour {
	public Texture AcceptTexture;
	public static Texture[] SendAcceptTexture;
	public static Renderer CurrentObj;
	
	private void Start () {
       SendAcceptTexture = new Texture[2];		
	   SendAcceptTexture[0] = GetComponent<Renderer>().material.mainTexture;
	   SendAcceptTexture[1] = AcceptTexture;
	   CurrentObj = transform.GetComponent<Renderer>();
	}

	private void OnMouseUpAsButton() {
		
	}
	
	public static void SetTexture() {
        CurrentObj.material.mainTexture = SendAcceptTexture[MainMenu.ActiveRequestsList];		
    }	
}
