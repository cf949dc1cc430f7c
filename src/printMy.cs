using UnityEngine;
using System;

public class printMy
{
	public printMy ()
	{

	}
	/// <summary>
	/// A null message throws at ToString. Messages without the marker are dropped silently.
	/// </summary>
	public static void printMyResult(object message){
				if(message.ToString().Contains("__")){
						Debug.Log(message);
				}
				//This is where we only log messages if the message contains double underscores .. "__";
		}
}
