/*
 * This trigger collider works while help is on. On contact it turns on the matching hint flag for
 * HelpController and freezes the game by setting Time.timeScale to 0. Each flag is checked before
 * it is set, so each hint fires at most once, and nothing here clears a flag.
 */
using UnityEngine;

public class HelpTriggerScript : MonoBehaviour 
{
	public static bool showLeftHelp,showRightHelp,showRollHelp,showJumpHelp;
	
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(!HelpController.isHelpOn)
		return;
		
		// Obstacles are matched by tag, while the side hints are matched by exact object name, so
		// renaming those objects stops their hints.
		if(col.tag == "Obstacle" && !showJumpHelp)
		{
			showJumpHelp=true;
			Time.timeScale=0;
			print("**showJumpHelp**");
			
		}
		else if(col.tag == "SlideObstacle" && !showRollHelp)
		{
			showRollHelp=true;
			Time.timeScale=0;
			print("**showRollHelp**");
			
		}
		else if(col.name == "rigthHelp" && !showRightHelp)
		{
			showRightHelp=true;
			Time.timeScale=0;
			print("**showRightHelp**");
			
		}
		else if(col.name == "leftHelp" && !showLeftHelp)
		{
			showLeftHelp=true;
			Time.timeScale=0;
			print("**showRightHelp**");
			
		}
	}
}
