/*
 * Makes the object pulse: after delayForTween seconds it starts two looping ping-pong tweens, one
 * scaling to 110% of the starting size and one shifting color toward col1.
 */
using UnityEngine;
using System.Collections;

public class blinkEffect : MonoBehaviour {
	public Color targetColor=Color.cyan;
	public float tweenDuration=3;
	public Color col1, col2;
	public int delayForTween=2;
	Hashtable tweenParams;
	Hashtable args, args2;

	// Use this for initialization
	void Start () {
	
	}

	void Awake () {
		args = new Hashtable();
		// The target scale comes from the scale at Awake, so later scale changes don't move the
		// pulse target.
		args.Add("x", gameObject.transform.localScale.x * 1.1f);
		args.Add("y", gameObject.transform.localScale.y * 1.1f);
		args.Add("z", gameObject.transform.localScale.z * 1.1f);
		args.Add("time", 1);
		args.Add("loopType", "pingPong");
		args.Add("delay", 0.1f);
		args.Add("easetype", "linear");
		
		
		
		args2 = new Hashtable();
		// col1 is read once here, so changing it afterwards doesn't affect the running tween.
		args2.Add("color", col1); //color
		args2.Add("time", 1);
		args2.Add("loopType", "pingPong");
		args2.Add("delay", 0.1f);
		args2.Add("easetype", "linear");

		// delayForTween is an int, so the delay is always whole seconds.
		Invoke("tweenIT",delayForTween);
	}

	void tweenIT(){
		
		iTween.ScaleTo(gameObject, args);
		iTween.ColorTo(gameObject, args2);

	}
}
