/*
 * While the pointer is held, drags targetObj sideways and keeps its x between about -4.2 and 0.6.
 */
using UnityEngine;

public class objectsSlide : MonoBehaviour {

	Vector2 pos1,pos2; 
	float diff;
	public GameObject targetObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.gameObject.activeInHierarchy){
			if(Input.GetMouseButtonDown(0)){
				pos1 = Input.mousePosition;
			}
			
			if(Input.GetMouseButton(0)){
				pos2 = Input.mousePosition;
				// diff is the press x minus the current x, in pixels, and it isn't re-based each
				// frame. Holding the pointer still, away from the press point, keeps the object
				// moving.
				diff = (pos1.x - pos2.x) ;
			
			}


			if(targetObj.transform.position.x>-4.2f){
				if(targetObj.transform.position.x<0.6f){
					// Each frame, moves toward an offset of -diff/200. Dragging 100 px right gives
					// a diff of -100 and a +0.5 target; at 60 fps, 2*deltaTime (0.032) of that is
					// taken, about 0.016 units per frame.
					targetObj.transform.position = Vector3.Lerp(targetObj.transform.position,targetObj.transform.position + new Vector3(-diff/200,0,0),2*Time.deltaTime );
				}
			}			

			// Snaps to just inside the bounds, because the move check uses strict inequalities and
			// an object sitting exactly on a bound would never move again.
			if(targetObj.transform.position.x<-4.2f){
				targetObj.transform.position=new Vector3(-4.199f,targetObj.transform.position.y,targetObj.transform.position.z);
			}else if(targetObj.transform.position.x>0.6f){
				targetObj.transform.position=new Vector3(0.599f,targetObj.transform.position.y,targetObj.transform.position.z);
			}


			if(Input.GetMouseButtonUp(0)){
				pos2 = Input.mousePosition;
				// Zeroing diff on release stops the drift.
				diff = 0;
			}



		}
	}
}
