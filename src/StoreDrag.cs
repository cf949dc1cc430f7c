/*
 * Runs the store screen. Each frame, Update calls Swipe, which on a press raycasts from the
 * pointer and turns the hit object's name into an AdManager.BuyItem index. Update then scrolls
 * dragObj vertically with the drag, keeps it gliding after release, and eases it back toward the y
 * range -5.7 to -4. Shortly after the screen is enabled, one random buy button pulses and one
 * other starts its Animator; OnDisable undoes both.
 */
using UnityEngine;
using System.Collections.Generic;
public class StoreDrag : MonoBehaviour
{
	public GameObject dragObj;
	public static StoreDrag Mee;
	public TextMesh[] PriceTexts;
	public GameObject[] BuyBtns;

	public int randomIndex;
	public int randomIndex2;
	float Pos1;
	float Pos2;
	bool ishold;
	private RaycastHit hit = new RaycastHit();
	private Ray ray = new Ray();
	
	
	public float diff;
	float ydiff;
	float initx;
	float offset;
	float Maxlimit;
	float Minlimit;
	public bool onpress;
	public bool isMoving;

	public List<GameObject> RemButBtns = new List<GameObject>();



	void Start ()
	{

		Mee = this;
		if(PopupManager.mee)
		{
			PopupManager.mee.hideAllPopups();
		}
	}

	void OnEnable()
	{
		// Invoke finds the method by its name, so this string must match AnimateAnyBuyBtn.
		Invoke("AnimateAnyBuyBtn", 0.2f);
	}

	void AnimateAnyBuyBtn()
	{
		// The list is rebuilt from BuyBtns on every enable, so its indices are the same as those
		// of BuyBtns.
		RemButBtns.Clear();
		for(int i=0; i < BuyBtns.Length; i++)
		{
			RemButBtns.Add(BuyBtns[i]);
		}

		if(RemButBtns.Count > 0)
		{
			randomIndex = UnityEngine.Random.Range(0, RemButBtns.Count);

			if(RemButBtns.Count > 0)
			{
				Debug.Log("Anim Obj1 randomIndex="+randomIndex+":: name="+RemButBtns[randomIndex].name);
				iTween.ScaleFrom(RemButBtns[randomIndex], 
				                 iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.4f, "delay", 0, 
				            "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

				RemButBtns[randomIndex].GetComponent<Animator>().enabled = true;
			}

			GetRandomIndex();
	
			RemButBtns[randomIndex2].GetComponent<Animator>().enabled = true;
		}
	}

	void GetRandomIndex()
	{
		// Keeps drawing until the result differs from randomIndex. With a single button the Count
		// check ends the loop, and both indices are 0.
		randomIndex2 = UnityEngine.Random.Range(0, RemButBtns.Count);

		if(randomIndex2 == randomIndex && RemButBtns.Count > 1)
			GetRandomIndex();
	}

	void OnDisable()
	{
		for(int i=0; i < BuyBtns.Length; i++)
		{
			iTween.Stop(BuyBtns[i]);
			BuyBtns[i].transform.localScale = Vector3.one;
		}
		// The indices come from the last AnimateAnyBuyBtn call. If the list was never filled, this
		// step is skipped.
		if(RemButBtns.Count > 0)
		{
			RemButBtns[randomIndex].GetComponent<Animator>().enabled = false;
			RemButBtns[randomIndex2].GetComponent<Animator>().enabled = false;
		}
	}

	public void Buy(int index)
	{
		Debug.Log("PackageId::" + index);
	}

	public void Swipe()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			Ray ray1 = Camera.main.ScreenPointToRay( Input.mousePosition );




			if( Physics.Raycast( ray1,out hit ) )
			{
				// Object names must match exactly. For example, ProPackBuy maps to 0 and
				// BoosterPackBuy maps to 1.
				if(hit.transform.name=="BoosterPackBuy")
				{
					AdManager.instance.BuyItem(1);
				}
				if(hit.transform.name=="ProPackBuy")
				{
					AdManager.instance.BuyItem(0);
				}
				if(hit.transform.name=="SuperPackBuy")
				{
					AdManager.instance.BuyItem(2);
				}
				if(hit.transform.name=="MegaPackBuy")
				{
					AdManager.instance.BuyItem(3);
				}
				if(hit.transform.name=="UltraPackBuy")
				{
					AdManager.instance.BuyItem(4);
				}
				if(hit.transform.name=="SuperSurplusPackBuy")
				{
					AdManager.instance.BuyItem(5);
				}
                if (hit.transform.name == "SuperSmashPackBuy")
                {
					AdManager.instance.BuyItem(6);
                }
				if(hit.transform.name=="MiniKeysPackBuy")
				{
					AdManager.instance.BuyItem(7);
				}
				if(hit.transform.name=="MegaKeysPackBuy")
				{
					AdManager.instance.BuyItem(8);
				}
			}
		}
	}





 void Update ()
	{
		Swipe();


		if(Input.GetMouseButtonDown(0))
		{
			// Holds the pointer y from the previous frame, so ydiff is the movement per frame.
			initx=Input.mousePosition.y;
			onpress=true;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			onpress=false;
		}
		
		if(onpress)
		{
			ydiff=Input.mousePosition.y-initx;
			initx=Input.mousePosition.y;
			
			// Moving 100 pixels up gives an offset of 0.53, so dragObj rises 1.06 units after the
			// factor of 2.
			offset=ydiff*0.0053f;
			
			
			if(ydiff<0.1f && ydiff>-0.1f)
			{
				isMoving=false;
			}
			else
			{
				isMoving=true;
			}
			
		}
		else
		{
			// After release the offset shrinks by 10% each frame (0.53, 0.477, 0.429), which gives
			// the scroll its glide.
			offset*=0.9f;
		}
		
		
		
		
		dragObj.transform.position=new Vector3(dragObj.transform.position.x,offset*2.0f+dragObj.transform.position.y,dragObj.transform.position.z);
		
		// These limits are soft. Lerp only pulls toward -4 or -5.7 at 10*deltaTime per frame, so
		// the content can briefly overshoot.
		if(dragObj.transform.position.y>=-4.0f)
		{
			dragObj.transform.position=Vector3.Lerp(dragObj.transform.position,new Vector3(dragObj.transform.position.x,-4.0f,dragObj.transform.position.z),10*Time.deltaTime);
		}
		
		if(dragObj.transform.position.y<=-5.7f)
		{
			dragObj.transform.position=Vector3.Lerp(dragObj.transform.position,new Vector3(dragObj.transform.position.x,-5.7f,dragObj.transform.position.z),10*Time.deltaTime);
		}
	}
}
