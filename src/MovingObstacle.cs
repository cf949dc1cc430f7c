using UnityEngine;
using System.Collections;

/// <summary>
/// Moves along waypoints at speed units per second, advancing when within waypointRadius; at the
/// end it wraps to index 0 and, without loop, disables itself after heading back there.
/// </summary>
public class MovingObstacle : MonoBehaviour
{
	//How fast the Blimp will travel through waypoints
	public float speed = 2f; 
	
	//the distance the sphere gizmos will be drawn around the waypoints
	public float waypointRadius = 1f; 
	
	//an array of game objects which will be the fly path
	public Transform[] waypoints;
	
	//whether the blimp starts over once it reaches the last waypoint
	public bool loop;
	
	//The heading information for the behaviour
	private Vector3 currentHeading;
	//The target of the heading
	private Vector3 targetHeading;
	//a target for our blimp 
	private int targetwaypoint;
	//cached transform
	private Transform _transform;
	private bool isstart=false;
	
	void Start()
	{
		// Waypoint arrival checks stay off until this 0.1 s coroutine sets isstart, but movement
		// toward waypoint 0 starts on the first frame.
		StartCoroutine(wait());
		//caches the transform so we dont have to call GetComponent or access the
		//gameObject.transform in for each invokation
		_transform = transform;
		//tell our blimp to target the first waypoint and run to it as its initial heading
		targetwaypoint = 0;
		// Set after StartCoroutine, so the coroutine cannot have already set isstart true; it only
		// resumes after its 0.1 s wait.
		isstart = false;
	}
	
	/// <summary>
	/// Requires a non-empty waypoints array; with none, indexing waypoints[0] throws every frame.
	/// </summary>
	void Update()
	{
		//get the distance between our blimp and his next target
		if (isstart && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
		{
			
			//tell our blimp to switch to flying to the next waypoint
			targetwaypoint++;
			
			//once we've reached the end of the heirarchy array start over or disable the tracking script
			if (targetwaypoint >= waypoints.Length)
			{
				//start over and tell our blimp to follow the waypoints again
				targetwaypoint = 0; 
				//if we don't want to loop, disable the script
				if (!loop)
					enabled = false;
			}
		}
		
		//move our blimp
		_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
	}
	
	//used for debugging in the editor, draws spheres around our waypoints so we can see the path of the blimp
	public void OnDrawGizmos()
	{
		//just some quick error checking to make sure the array isn't empty, otherwise it'll give us errors over and over
		if (waypoints == null)
			return;
		
		//loop through our array of waypoints and draw our lines between them
		for (int i = 0; i < waypoints.Length; i++)
		{
			//draw the ball gizmos and set them to a dark red hue
			Gizmos.color = new Color(0.9f, 0.0f, 0.0f, 0.3f);
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
			
			//set our line drawing to a bright red color
			Gizmos.color = Color.red;
			
			//store the current waypoint position
			Vector3 _pos = waypoints[i].position;
			//from the second waypoint on, draw a line from the previous waypoint to this one
			if (i > 0)
			{
				// Index i - 1 is valid because i > 0 here, so each segment joins consecutive
				// waypoints in order.
				Vector3 _prev = waypoints[i - 1].position;
				Gizmos.DrawLine(_prev, _pos);
			}
		}
	}
	/// <summary>
	/// Delays arrival checks by 0.1 s after Start.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds(0.1f);
		isstart = true;
	}
}
