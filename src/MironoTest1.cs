/*
 * Keeps the string passed to fromJavaCall in the static MyMailID, which any script can read.
 */
using UnityEngine;

public class MironoTest1 : MonoBehaviour {

	public static string MyMailID = string.Empty;
	
	// Use this for initialization
	void Start () {
		CancelInvoke ("canshowNowfun");
		print ("no error..?");
		
	}
	public void fromJavaCall(string str){
		MyMailID = str;
		print ("balatm got from JAVA MironoTest1"+MyMailID);
	}
		
	public void canshowNowfun(){
		
	}
}
