/*
 * Each time the object is enabled, drives two shader parameters from 0 to 1, one after the other.
 */
using UnityEngine;

public class dummyScript : MonoBehaviour {
    public Renderer _thisRenderer;
    private float val;
    int tempNum;
	// Use this for initialization
	void Awake()
	{
		_thisRenderer=GetComponent<Renderer>();
	}
	
	void OnEnable () {
        // Steps 0.01 every 0.01 s, so _Progress reaches 1 after about 100 calls. After a
        // one-second pause, _Progress2 steps 0.02 and needs about 50 calls.
        InvokeRepeating("_Progress",0,0.01f);		
	}
	
	void _Progress()
	{
		val+=0.01f;
		_thisRenderer.material.SetFloat("_Progress", val);
		
		if(val>=1)
		{
			val=0;
			CancelInvoke("_Progress");
			
			InvokeRepeating("_Progress2",1,0.01f);
		}
	}
	void _Progress2()
	{
		val+=0.02f;
		_thisRenderer.material.SetFloat("_ProgressRev", val);
		
		if(val>=1)
		{
			val=0;
			CancelInvoke("_Progress2");
			
		}
	}
}
