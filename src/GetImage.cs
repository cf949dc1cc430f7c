/*
 * Holds one friend entry's data: name, picture URL, id and selection flags. It fills the entry's
 * visuals with the name cut to eight characters and a picture downloaded inside a coroutine.
 */
using System.Collections;
using UnityEngine;

public class GetImage : MonoBehaviour {
	public TextMesh NameText;
	public Texture Image;
	public Renderer FriendImg;
	[HideInInspector] public string ImageURL;
	[HideInInspector] public string Name;
	[HideInInspector] public bool IsAnInvite;
	[HideInInspector] public bool IsSelected;
	[HideInInspector] public string ID;
	[HideInInspector] public bool IsExistedInAll;

	public IEnumerator LoadPictureEnumerator() {
		SetDefaults ();
		
		var www = new WWW(ImageURL);
		// The coroutine waits for the download to finish before assigning the texture, and it only
		// runs when started with StartCoroutine.
		yield return www;
		FriendImg.material.mainTexture = www.texture;
	}

	public void SetDefaults () {
		// Example: "Alexandra" (9 characters) is shown as "Alexandr", while "Sam" is shown
		// unchanged.
		NameText.text = Name.Length > 8 ? Name.Substring(0, 8) : Name;
	}
}
