/*
 * Acts as the tick toggle on a friend entry and keeps MainMenu.InvitionIds (entries in the all
 * list) or MainMenu.AskLifeIds (the others) in step with the entry's IsSelected. It reacts to
 * clicks, to MainMenu.SelectFriendEvent for every entry, and to
 * SelectAllFriends.SelectFriendsEvent only for entries in the chosen list.
 */
using UnityEngine;

public class SelectThis : MonoBehaviour {
	public GetImage ParentDetails;
	public GameObject Tick;

	private void Start() {
		// Start runs after OnEnable, so every new entry starts ticked, with its id already added
		// to one of the lists.
		SelectFriendEventHandler(true);
	}
	
	private void OnEnable() {
		MainMenu.SelectFriendEvent += SelectFriendEventHandler;
		SelectAllFriends.SelectFriendsEvent += SelectFriendsEventHandler;
	}
	
	private void OnDisable() {
		MainMenu.SelectFriendEvent -= SelectFriendEventHandler;
		SelectAllFriends.SelectFriendsEvent -= SelectFriendsEventHandler;
	}
	
	private void OnDestroy() {
		MainMenu.SelectFriendEvent -= SelectFriendEventHandler;
		SelectAllFriends.SelectFriendsEvent -= SelectFriendsEventHandler;
	}

	private void OnMouseUpAsButton () {
		ParentDetails.IsSelected = !ParentDetails.IsSelected;
		Tick.SetActive(ParentDetails.IsSelected);

		if (ParentDetails.IsSelected) {
			if(ParentDetails.IsExistedInAll) MainMenu.InvitionIds.Add(ParentDetails.ID);
			else MainMenu.AskLifeIds.Add(ParentDetails.ID);
		}else {
			if(ParentDetails.IsExistedInAll) MainMenu.InvitionIds.Remove(ParentDetails.ID);
			else MainMenu.AskLifeIds.Remove(ParentDetails.ID);
		}	
	}
	
	public void SelectFriendEventHandler(bool isSelect) {
		Tick.SetActive(isSelect);
		ParentDetails.IsSelected = isSelect;        
        if (isSelect) {
			if(ParentDetails.IsExistedInAll) MainMenu.InvitionIds.Add(ParentDetails.ID);
			else MainMenu.AskLifeIds.Add(ParentDetails.ID);
		}else {
			if(ParentDetails.IsExistedInAll) MainMenu.InvitionIds.Remove(ParentDetails.ID);
			else MainMenu.AskLifeIds.Remove(ParentDetails.ID);
		}
	}
	
	private void SelectFriendsEventHandler(bool isSelect, bool isAppliedForAll) {
		// When isAppliedForAll is true, only IsExistedInAll entries respond; when it is false,
		// only the rest respond. Each select-all click therefore changes just one of the two id
		// lists.
		if(isAppliedForAll){
			if(!ParentDetails.IsExistedInAll) return;
		}else {
			if(ParentDetails.IsExistedInAll) return;
		}
		
		Tick.SetActive(isSelect);
		ParentDetails.IsSelected = isSelect;        
        if (isSelect) {
			if(ParentDetails.IsExistedInAll) MainMenu.InvitionIds.Add(ParentDetails.ID);
			else MainMenu.AskLifeIds.Add(ParentDetails.ID);
		}else {
			if(ParentDetails.IsExistedInAll) MainMenu.InvitionIds.Remove(ParentDetails.ID);
			else MainMenu.AskLifeIds.Remove(ParentDetails.ID);
		}
	}
}
