/*
 * Turns taps on the level-selection screen into navigation. A raycast from the assigned camera
 * identifies the tapped object by its name, and each name maps to a scene load or a popup close.
 * All input is ignored while MainMenu.IsFBPopupOpened is set.
 */
using UnityEngine;

public class levelSelectionUI : MonoBehaviour {
	public Camera _camera;
	RaycastHit hit=new RaycastHit();
	Ray ray=new Ray();
	public static levelSelectionUI mee;

	// Update is called once per frame
	void Update () {
		if(MainMenu.IsFBPopupOpened)
		{
			return;
		}
		if(Input.GetMouseButtonDown(0)){
			ray = _camera.ScreenPointToRay (Input.mousePosition);
			
			if(Physics.Raycast (ray,out hit))
			{
				
				// replay acts at once, while the other buttons go through Invoke with a 0.2–0.3 s
				// delay before their handler runs.
				if(hit.transform.name=="replay")
				{
						if(SliderControlHorizontal.mee)
							SliderControlHorizontal.mee.HideMe();
						MironoMultiManager.mee.gotoGameMode();
				}				
				if(hit.transform.name=="charSelection")
				{
					Invoke("gotoCharSelection",0.3f);	
				}
				if(hit.transform.name=="home")
				{
					Invoke("gotoHome",0.3f);	
				}
				if(hit.transform.name=="closeMission")
				{
					Invoke("closePop",0.2f);		
				}
				if(hit.transform.name=="playMissionBtn")
				{
					Invoke("gotoGamesingle",0.3f);	
				}
				


			}
			
		}

	}
	/// <summary>
	/// Each scene change first hides the slider and shows the loading animation, but only when
	/// those singletons exist; then it loads the scene.
	/// </summary>
	void gotoCharSelection()
	{
		if(SliderControlHorizontal.mee)
			SliderControlHorizontal.mee.HideMe();
		if(PopupManager.mee)
			PopupManager.mee.showLoadingAnim ();
		Application.LoadLevel("characterSelection");
	}
	void gotoHome()
	{
		if(SliderControlHorizontal.mee)
			SliderControlHorizontal.mee.HideMe();
		
		if(PopupManager.mee)
			PopupManager.mee.showLoadingAnim ();
		Application.LoadLevel("Menu");
	}
	void gotoGamesingle()
	{
		// Checked again because the popup may have opened during the Invoke delay after the tap.
		if(MainMenu.IsFBPopupOpened)
		{
			return;
		}
		if(SliderControlHorizontal.mee)
			SliderControlHorizontal.mee.HideMe();
		if(PopupManager.mee)
			PopupManager.mee.showLoadingAnim ();
		Application.LoadLevelAsync("Game_Single_New");
	}
	public void closePop()
	{
		if(MainMenu.IsFBPopupOpened)
		{
			return;
		}
		// Passes true to closeMissionPop. Unlike the slider and popup singletons,
		// missionsScript.mee is used without a null check.
		missionsScript.mee.closeMissionPop(true);
		if(SliderControlHorizontal.mee)
			SliderControlHorizontal.mee.HideMe ();
	}
}
