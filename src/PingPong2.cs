using UnityEngine;

public class pingPong2 : MonoBehaviour
{
	private Transform attacher;
	public float yCenter;
	public int hight = 10;
     
	// Use this for initialization
	void Start ()
	{
	
		attacher = this.transform.Find("SmashBoxAttacher");
				
	}
	// Update is called once per frame
	void Update ()
	{
	 // Bobs between yCenter - hight/2 and yCenter + hight/2. With hight 10, that is ±5 around
	 // yCenter, taking 5 s each way at 2 units a second.
	 transform.position = new Vector3(transform.position.x,
        yCenter + Mathf.PingPong(Time.time*2,hight)-hight/2f, transform.position.z);
 
	}
	

}
