/*
 * On awake, hides and empties the horizontal friend scroller if one has registered itself in mee.
 */
using UnityEngine;

public class HideFBScroller : MonoBehaviour {

	void Awake () {
		if(SliderControlHorizontal.mee != null){
			SliderControlHorizontal.mee.HideMe();
		}
	}
}
