/*
 * Builds and drives a horizontal strip of items. createStoredLevels clones refObj totalButtons
 * times under sliderpage, gapBetween apart, and computes the x limits. Update then drags the page
 * with the mouse, lets it coast after release, and records which item's GUITexture was pressed.
 * HideMe sets the static IsForcedHide and tears everything down through destroyObjects, which also
 * zeroes totalButtons, so a later build makes no items. mee points to the last awakened instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class SliderControlHorizontal : MonoBehaviour {
    /// <summary>
    /// Sixteen flags, of which only the first is false.
    /// </summary>
    public static bool[] locks = {false, true, true, true, true, true, true,
		true, true, true, true, true, true, true, true, true};
    public int totalButtons = 10;
    public float gapBetween = 5f;
    public GameObject sliderpage;
    bool mousedown = false;
    /// <summary>
    /// inix holds the mouse x from the previous drag frame, and diff is the change since that frame
    /// in pixels.
    /// </summary>
    float inix = 0, finx = 0, diff = 0;
    Vector3 sliderpos;
    float outspeed = 0;
    bool directclick = false;
    public float tilesShowing = 3f;
    public Texture[] aa;
    string clickedon = string.Empty;
    public static SliderControlHorizontal mee;
    public GameObject[] itemArray;
    public GameObject refObj;
    public Texture2D RandomProfilePic;
    public int levelNumber;
    public bool itemsCreated;
    public Camera ScrollCamera;
    private Ray ray;
    private RaycastHit hit;
    private BoxCollider ScrollerCollider;

    public float topLimit = 0.2f;
    public float bottomLimit = 0.4f;
    float maxXLimit, minXLimit;
    string[] allCreatedItes;
    private int resultIndex = -1;
    public static bool levelsCreated=false;
    private float yDeff=-0.09f;
    private List<string> displayedIds;
    public static bool IsForcedHide;

    void Awake(){
        mee = this;
        // With multi-touch off, only one touch drives Unity's mouse input.
        Input.multiTouchEnabled = false;
		// The static flags are reset on every Awake, so a freshly loaded scene starts unhidden.
		levelsCreated=false;
		IsForcedHide=false;
        ScrollerCollider = GetComponentInChildren<BoxCollider>();
        // The scroll collider stays off until items are built.
        ScrollerCollider.gameObject.SetActive(false);
    }
    void Start(){
        createStoredLevels();
    }
    /// <summary>
    /// IsForcedHide is static, and createStoredLevels returns early while it is set; Awake clears it.
    /// </summary>
    public void HideMe()
    {
        IsForcedHide = true;
        ScrollerCollider.gameObject.SetActive(false);
        destroyObjects();
    }
    void Update(){

        ray = ScrollCamera.ScreenPointToRay(Input.mousePosition);
        if (itemsCreated ){
            // In the TryAgain scene the page is pinned to y 0.8 on every frame.
            if (Application.loadedLevelName == "TryAgain")
            {
                sliderpos = sliderpage.transform.position;
                sliderpos.y = 0.8f;
                sliderpage.transform.position = sliderpos;
            }
            if (mousedown) {
                finx = Input.mousePosition.x;
                diff = finx - inix;
                inix = finx;
                // Example: a 30-pixel drag in one frame moves the page 0.3 units and sets outspeed
                // to 0.3. After release it coasts 0.27, then 0.243 and so on, about 2.7 units in
                // total, always clamped to the limits.
                outspeed = diff * 0.01f;
                sliderpos = sliderpage.transform.position;
                sliderpos.x += outspeed;
                if (sliderpos.x < minXLimit) sliderpos.x = minXLimit;
                if (sliderpos.x > maxXLimit) sliderpos.x = maxXLimit;
                sliderpage.transform.position = sliderpos;
                // A single-frame step of more than 5 pixels in either direction turns the press
                // into a drag, so the release no longer counts as a click.
                if (diff > 5f || diff < -5f) {
                    directclick = false;
                }
            } else {
                // After release, outspeed loses a tenth each frame, so a nonzero last drag step
                // lets the page coast to a stop inside the limits.
                sliderpos = sliderpage.transform.position;
                outspeed = outspeed * 0.9f;
                sliderpos.x += outspeed;
                 if (sliderpos.x < minXLimit) sliderpos.x = minXLimit;
                if (sliderpos.x > maxXLimit) sliderpos.x = maxXLimit;
                    sliderpage.transform.position = sliderpos;
            }
            if (Input.GetMouseButtonUp(0)) {
                mousedown = false;
                // The loop only logs which button was clicked; no other action is taken here.
                if (directclick == true) {
                    print("clicked" + clickedon);
                    for (int times = 1; times < totalButtons + 1; times++) {
                        if (clickedon == ("Button" + times)) {
                            print("do work of " + clickedon);
                            break;
                        }
                    }
                }
                directclick = false;
                clickedon = "none";
            }
            if (Input.GetMouseButtonDown(0)) {
                float tempYmousePos = Input.mousePosition.y / Screen.height;
                    // Dragging starts only when the ray hits a collider tagged ParseProfile. Item
                    // hit-testing below uses screen rects instead, so a press can register a click
                    // without starting a drag. tempYmousePos is only printed.
                    if (Physics.Raycast(ray, out hit)) {
                      
                        if (hit.collider.tag == ("ParseProfile")) {
                            print("limits::"+bottomLimit+":::"+topLimit+"::::"+tempYmousePos);
                        
                            mousedown = true;
                            inix = Input.mousePosition.x;
                        }
                    }
                for (int times = 1; times < totalButtons + 1; times++) {
                    // Every item must carry a GUITexture. If rects overlap, the last matching item
                    // wins.
                    if (itemArray[times - 1].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition)) {

                        clickedon = "Button" + times;
                        directclick = true;
                    }
                }
            }
        }
    }
	
    public void createStoredLevels() {
        print("------- createStoredLevels totalButtons::"+totalButtons);
        displayedIds = new List<string>();
        // itemArray is reallocated before the early returns, so after a skipped build it holds
        // only nulls.
        itemArray = new GameObject[totalButtons];
        resultIndex = 0;
        if(  Application.loadedLevelName == "LevelSelection")
        {
            // In LevelSelection the build is skipped while the missionsScript object is scaled to
            // anything other than one.
            if (GameObject.FindObjectOfType<missionsScript>().transform.localScale != Vector3.one) return;
        }
        if (Application.loadedLevelName == "TryAgain")
        {
            Vector3 pos = sliderpage.transform.position;
            pos.y = 0.8f;
            sliderpage.transform.position=pos;
        }
        
        if (IsForcedHide)
        {
            return;
        }
        itemsCreated = true;
        ScrollerCollider.gameObject.SetActive(true);
        // Item i sits at local x i * gapBetween and is named Button1 to ButtonN, matching the
        // names checked in Update.
        for (int i = 0; i < totalButtons; i++)
        {
            itemArray[i] = Instantiate(refObj) as GameObject;
            itemArray[i].name = "Button" + (i + 1);
            itemArray[i].transform.parent = sliderpage.transform;
            itemArray[i].transform.localPosition = new Vector3(i * gapBetween, 0, 0);
        }
       
        // Example: with 10 buttons and a gap of 5, minXLimit = 5 - 7 * 5 = -30 and maxXLimit =
        // 5.5, so the page can slide 35.5 units. With fewer than 3 buttons, both limits are 5.5
        // and the page cannot scroll.
        if (totalButtons >= 3)
            minXLimit = gapBetween - (totalButtons - 3) * gapBetween;
        else
            minXLimit = gapBetween +0.5f;
        maxXLimit = gapBetween +0.5f;
        print("minXLimit"+minXLimit);
        print("maxXLimit" + maxXLimit);
        print("bofore pos" + transform.position);
        // This moves the controller itself, not sliderpage, to the right limit at y 1.54.
        transform.position = new Vector3(maxXLimit, 1.54f, transform.position.z);
        print("after pos" + transform.position);

        if (Application.loadedLevelName == "LevelSelection")
        {
            if (GameObject.FindObjectOfType<missionsScript>().transform.localScale != Vector3.one)
            {
                 mee.HideMe();
                return;
            }
        }
        if (IsForcedHide)
        {
            mee.HideMe();
            return;
        }
    }
	
	public void destroyObjects() {
		print("SliderControlHorizontal destroyObjects");
		// The loop relies on totalButtons still matching the built items, so it runs before
		// totalButtons is zeroed. A second call loops zero times.
		for (int i = 0; i < totalButtons; i++) {
			print ("destroy::" +  i);
			Destroy (itemArray [i]);
		}
		itemsCreated = false;
		itemArray = null;
		
		totalButtons = 0;
		mousedown = false;
		inix = 0;
		finx = 0;
		diff = 0;
		outspeed = 0;
		minXLimit = 0;
		maxXLimit = 0;
		resultIndex=-1;
		directclick = false;
		// Resets the controller's position to the origin, undoing the placement made during the
		// build.
		transform.position = Vector3.zero;
	}
}
