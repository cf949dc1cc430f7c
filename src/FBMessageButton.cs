/*
 * Shows the pending request count from MainMenu in a TextMesh, and opens the request list on click
 * unless a Facebook popup is already open.
 */
using UnityEngine;

public class FBMessageButton : MonoBehaviour {
	public TextMesh CounterTxt;
	
	private void Start () {
		// The count is read before the refresh is requested, so it shows the value MainMenu holds
		// at start.
		GotMessages();
		updateRequests();
	}
	
	private void updateRequests(){
		MainMenu.Instance.RefreshRequests();
	}
	
	public void GotMessages(){
		if(CounterTxt)
		CounterTxt.text = MainMenu.Instance.NoOfRequests.ToString();
	}
	
	private void OnMouseDown() {
		print("Fb messages clicked");
		if(MainMenu.IsFBPopupOpened) return;
		MainMenu.Instance.ShowRequests();
	}
	
	private void OnDestroy() {CancelInvoke("updateRequests");}
}
