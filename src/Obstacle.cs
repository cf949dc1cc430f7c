/*
 * Moves an obstacle forward along the track. After a one-second delay it gets the player, and any
 * obstacle more than 100 units behind them jumps to a random lane 500 to 999 units ahead. Touching
 * another Obstacle or Wood trigger pushes it further forward.
 */
using UnityEngine;
using System.Collections;

public class Obstacle : MonoBehaviour
{
	Transform player;
	float recycleZ;
	int RandomX;
	float RandomZ;
	int[] laneX = {10,0,-10};

		// Use this for initialization
		void Start ()
		{
		StartCoroutine(wait());
		}
	
		// Update is called once per frame
		void Update ()
		{
		if(player){
			// The z 100 units behind the player.
			recycleZ = player.transform.position.z-100;
			if(recycleZ>transform.position.z)
			{
			// The int Random.Range excludes its maximum, so the lane index is 0 to 2 and the
			// forward offset is 500 to 999.
			RandomX = Random.Range(0,3);
			RandomZ = Random.Range(500,1000);
			transform.position = new Vector3(laneX[RandomX],transform.position.y,recycleZ+RandomZ);
			
			}
				
		}
		
		}

	void OnTriggerStay(Collider cols){
		if(cols.tag=="Obstacle"){
		
			transform.position = transform.position + new Vector3(0,0,30);
		
		}
		if(cols.tag == "Wood"){
		transform.position = transform.position + new Vector3(0,0,40);
		}
		
		
	}
	IEnumerator wait(){
		yield return new WaitForSeconds(1);
		player = LoopTrackCs.looptrackCs.Player;
	}
}
