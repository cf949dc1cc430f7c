/*
 * Acts as a tab button for either the friends popup or the requests popup, chosen by
 * IsRequestsPopup. Pressing a tab that is not already active hides and re-centres every scroll
 * area, plays a short shrink effect, and records the tab in MainMenu. It then shows this tab's
 * area at y 0, computes how far that area may scroll, and broadcasts SetBoundsEvent with that
 * bound.
 */
using UnityEngine;
using System.Collections;

public class TabSelector : MonoBehaviour {
	public delegate void SetBounds(int i, Vector2 BoundsInY);
	public static event SetBounds SetBoundsEvent;
	public GameObject[] ScrollAreas;
	public int CurrentArea;
	public bool IsRequestsPopup;

	private Vector2 BoundsInY;
	private Vector3 localScale;

	private void Start() {
		localScale = transform.localScale;
	}

	private void OnMouseDown() {
        if (!IsRequestsPopup) {
			if (MainMenu.ActiveFriendsList == CurrentArea) {
				return;
			}  
        } else if (MainMenu.ActiveRequestsList == CurrentArea) {
			return;
        }

		DeactiveAll();
		
		StartCoroutine(ClickEffect());
		
        if (!IsRequestsPopup) {
			MainMenu.ActiveFriendsList = CurrentArea;
		} else {
			MainMenu.ActiveRequestsList = CurrentArea;
            // LivesHandler picks its texture by ActiveRequestsList, so that value is set on the
            // line just before this call.
            LivesHandler.SetTexture();
		}

		Vector3 newPos = ScrollAreas[CurrentArea].transform.localPosition;
		newPos.y = 0f;
		ScrollAreas[CurrentArea].transform.localPosition = newPos;
		ScrollAreas[CurrentArea].SetActive(true);

		CalculateBounds();
		if(SetBoundsEvent != null)  SetBoundsEvent(CurrentArea, BoundsInY);		
	}
	
	private IEnumerator ClickEffect() {
		// The scale is restored from the value captured in Start, so rapid repeated presses do not
		// compound the shrink.
		transform.localScale = localScale * 0.9f;
        yield return new WaitForSeconds(0.25f);
        transform.localScale = localScale;		
	}

	private void DeactiveAll() {
		foreach(GameObject area in ScrollAreas) {
			area.SetActive(false);
			area.transform.localPosition = Vector3.zero;
		}		
	}

	private void CalculateBounds() {
		if (!IsRequestsPopup) {
			GetImage[] persons = ScrollAreas[CurrentArea].GetComponentsInChildren<GetImage>();
			// Example: 20 friend entries leave 8 beyond the first 12, giving a scroll bound of 8 *
			// 0.5 = 4. Twelve or fewer give 0. Only the y of BoundsInY is ever set.
			int totalrowsCount = (persons.Length - 12);
			if (totalrowsCount > 0) {
				BoundsInY.y = totalrowsCount * 0.5f;
			}else{
				BoundsInY.y = 0f;
			}
		}else {
			Request[] requests = ScrollAreas[CurrentArea].GetComponentsInChildren<Request>();
			// Example: 9 request rows give (9 - 5) * 1.5 = 6. Five or fewer give 0.
			int totalrowsCount = (requests.Length - 5);
			if(totalrowsCount > 0) {
				BoundsInY.y = totalrowsCount * 1.5f;
			}else{
				BoundsInY.y = 0f;
			}	
		}
	}

}
