using UnityEngine;

public class GameStateManager {
	/// <summary>
	/// The signed-in player's first name.
	/// </summary>
	public static string Username;
	public static Texture FriendTexture;
}
