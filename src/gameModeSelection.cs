/*
 * Fades in the background, then pops in each element with staggered scale tweens, playing one pop
 * sound per element in step with them.
 */
using UnityEngine;
using System.Collections;

public class gameModeSelection : MonoBehaviour {
	public GameObject bg1;
	public AudioClip popsSound;
	AndroidJavaClass jo;

	public GameObject[] allElements;
	float _delay=1;

	// Use this for initialization
	void Start () {
	
		iTween.FadeFrom(bg1, iTween.Hash("a", 0,"time",1,"delay",0));

	
		runActions();
	}
	void  runActions (){
		animateAllButtons();
		StartCoroutine(_playSounds());
	}
	
	IEnumerator _playSounds()
	{
		yield return new WaitForSeconds(1);
		for(int i=0;i<allElements.Length;i++)
		{
			SoundManager.Instance.PlayAudioClip(popsSound,0.6f);
			yield return new WaitForSeconds(0.15f);
		}
	}
	
	
	
	void animateAllButtons()
	{
		
		foreach(GameObject target in allElements)
		{
			// A missing entry ends the whole loop, so later elements aren't animated, though
			// _playSounds still plays one sound per slot.
			if(!target)
			{
				return;
			}
			// The delay grows before use, so the first element starts at 1.15 s and the second at
			// 1.3 s. This lines up with the sounds' one-second wait plus 0.15 s spacing.
			_delay+=0.15f;
			iTween.ScaleFrom(target, iTween.Hash("x",0,"y", 0,"z",0,"time",1,"delay",_delay));		
		}
	}
}
