/*
 * Logging, and the reading of graph friend lists into MainMenu's lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class Util {
	public static void Log(string message)
	{
		Debug.Log(message);
	}

	/// <summary>
	/// Turns graph friend entries (id, first_name, picture.data.url) into FriendsDetails, in
	/// MainMenu.InvitableFriends or MainMenu.PlayingFriends.
	/// </summary>
	public static void GetFriendList(List<object> friends, bool isInvitable)
	{
		// Appends without clearing, so a second call with the same friends adds them again.
		List<FriendsDetails> list = isInvitable ? MainMenu.InvitableFriends : MainMenu.PlayingFriends;
		foreach (object entry in friends)
		{
			Dictionary<string, object> friend = (Dictionary<string, object>)entry;
			// A friend without picture.data, or with a field that is not a string, throws here,
			// leaving the friends before it already added.
			Dictionary<string, object> picture = (Dictionary<string, object>)((Dictionary<string, object>)friend["picture"])["data"];
			FriendsDetails details = new FriendsDetails();
			details.ID = (string)friend["id"];
			details.FirstName = (string)friend["first_name"];
			details.ImageURL = (string)picture["url"];
			list.Add(details);
		}
	}
}
