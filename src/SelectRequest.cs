/*
 * Acts as the tick toggle on a request row. Each click flips the row's IsSelected and adds or
 * removes its user and request ids in MainMenu's paired send lists or accept lists, chosen by
 * IsExistedToSent.
 */
using UnityEngine;

public class SelectRequest : MonoBehaviour {
	public Request ParentDetails;
	public GameObject Tick;

	private void Start () {}
	
	private void OnMouseUpAsButton() {
		ParentDetails.IsSelected = !ParentDetails.IsSelected;
		Tick.SetActive(ParentDetails.IsSelected);
		if (ParentDetails.IsSelected) {
			if(ParentDetails.IsExistedToSent) {
				MainMenu.SendLifeIds.Add(ParentDetails.UserID);
                MainMenu.SendRequestIds.Add(ParentDetails.RequestID);
			}else {
				MainMenu.AcceptLifeIds.Add(ParentDetails.UserID);
                MainMenu.AcceptRequestIds.Add(ParentDetails.RequestID);
			}
		}else{
			if(ParentDetails.IsExistedToSent) {
				// The user-id and request-id lists are kept in parallel. The user id is removed at
				// the index where the request id sits, and this must happen before the request id
				// itself is removed, or the index would be lost.
				MainMenu.SendLifeIds.RemoveAt(MainMenu.SendRequestIds.IndexOf(ParentDetails.RequestID));
                MainMenu.SendRequestIds.Remove(ParentDetails.RequestID);
				
			}else {
				MainMenu.AcceptLifeIds.RemoveAt(MainMenu.AcceptRequestIds.IndexOf(ParentDetails.RequestID));
                MainMenu.AcceptRequestIds.Remove(ParentDetails.RequestID);
				
			}
		}
	}	
}
