using UnityEngine;

public class spinner : MonoBehaviour {
    public GameObject myHero;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 1 degree per frame about y, so speed follows frame rate: 60 fps gives 60 degrees a
        // second.
        this.transform.Rotate(new Vector3(0, 1, 0));

        // Left and right jump the hero to fixed local x positions, 16 and 25.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
            myHero.transform.localPosition = new Vector3(16, 0, 0);
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            myHero.transform.localPosition = new Vector3(25, 0, 0);
        }
    }

   
}
