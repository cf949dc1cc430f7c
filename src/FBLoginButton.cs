/*
 * Acts as a tappable Facebook label: clicking raises the static LoginEvent, and while enabled it
 * listens to MainMenu.LoggedInEvent to retitle its TextMesh according to the IsAskForLives and
 * IsShare flags. The subscription follows enable and disable, so a disabled button misses login
 * changes.
 */
using Facebook.Unity;
using UnityEngine;

public class FBLoginButton : MonoBehaviour {
	public TextMesh LoginText;
	public bool IsAskForLives;
	public bool IsShare;
	public bool ShouldBeActive;    
	
	private void Start() {}
    private void OnEnable() {MainMenu.LoggedInEvent += LoggedInEventHandler;}    
    private void OnDisable() {MainMenu.LoggedInEvent -= LoggedInEventHandler;}
    private void OnDestroy() {MainMenu.LoggedInEvent -= LoggedInEventHandler;}

	public delegate void Login();
	public static event Login LoginEvent;

	private void OnMouseUpAsButton() {if (LoginEvent != null) LoginEvent();}

	private void LoggedInEventHandler(bool isLoggedIn) {
        if (!LoginText) {
            return;
        }

        if (isLoggedIn) {
			if(IsAskForLives){
				LoginText.text = "Get Keys";
			}
			else if(IsShare){
				LoginText.text = "Share It";
			}
			else{
				LoginText.text = "Disconnect";
			}
			
			// When the user is logged in and ShouldBeActive is false, the whole object is
			// deactivated. OnDisable then unsubscribes it, so a later logout never reaches it.
			if(!ShouldBeActive) gameObject.SetActive(false);
        } else {
			// When logged out, share buttons keep their current text. An ask-for-lives button ends
			// up with "Get Keys" in both states because the next line overrides "Connect".
			if(!IsShare ) LoginText.text = "Connect";
			if(IsAskForLives) LoginText.text = "Get Keys";
        }
    }
}
