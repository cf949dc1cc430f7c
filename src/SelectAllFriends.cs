/*
 * Acts as the select-all toggle for the two friend tabs. ActiveTwoTabs stores one selected state
 * per tab, indexed by MainMenu.ActiveFriendsList. Clicking flips the current tab's state, updates
 * the label and texture, and broadcasts SelectFriendsEvent. Tab switches from TabSelector refresh
 * the label, and MainMenu's popup event resets both tabs to selected.
 */
using UnityEngine;

public class SelectAllFriends : MonoBehaviour {
	public delegate void SelectFriends(bool isSelect, bool isAppliedForAll);
	public static event SelectFriends SelectFriendsEvent;
	
	public bool[] ActiveTwoTabs;
	public TextMesh SelectText;
	public Texture[] SelectDeselectTextures;
	
	private void OnEnable() {
		MainMenu.PopupEvent += PopupEventHandler;
		TabSelector.SetBoundsEvent += HandleSetBoundsEvent;
	}
	
	private void OnDisable() {
		MainMenu.PopupEvent -= PopupEventHandler;
		TabSelector.SetBoundsEvent -= HandleSetBoundsEvent;
	}  
	
	private void HandleSetBoundsEvent(int i, Vector2 BoundsInY) {
        // True means the tab is fully selected, so the button offers "Deselect All". Texture 0
        // pairs with that state and texture 1 with "Select All".
        if (ActiveTwoTabs[i]) {
			if(SelectText) SelectText.text = "Deselect All";
			if(SelectDeselectTextures.Length > 0) GetComponent<Renderer>().material.mainTexture = SelectDeselectTextures[0];
        } else {
			if(SelectDeselectTextures.Length > 0) GetComponent<Renderer>().material.mainTexture = SelectDeselectTextures[1];
			if(SelectText) SelectText.text = "Select All";
        }
    }
	
	private void OnMouseUpAsButton() {
		Debug.Log("Selecting all");
		ActiveTwoTabs[MainMenu.ActiveFriendsList] = !ActiveTwoTabs[MainMenu.ActiveFriendsList];
		
        bool isAppliedForAll = false;
        // Tab 0 is treated as the all-friends list. SelectThis uses this flag to act only on
        // entries in that list, or only on the others.
        if(MainMenu.ActiveFriendsList == 0){
			isAppliedForAll = true;
        }
		// This is called directly with a zero bounds vector, which the handler ignores because it
		// only uses the tab index.
		HandleSetBoundsEvent(MainMenu.ActiveFriendsList, Vector2.zero);
		
        if (SelectFriendsEvent != null){
            SelectFriendsEvent(ActiveTwoTabs[MainMenu.ActiveFriendsList], isAppliedForAll);
		}else{
			Debug.Log("No Events are there");
		}
	}
	
	private void PopupEventHandler() {
        ActiveTwoTabs[0] = true;
        ActiveTwoTabs[1] = true;
		
		if(SelectText) SelectText.text = "DeselectAll";
		if(SelectDeselectTextures.Length > 0) GetComponent<Renderer>().material.mainTexture = SelectDeselectTextures[0];    
    }	
}
