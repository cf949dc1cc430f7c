/// <summary>
/// PlayerPrefs key names.
/// </summary>
public class GameEnums {
	public const string canShowHelp = "canShowHelp";
	public const string isMuted = "isMuted";
	public const string IsAppStart = "IsAppStart";
	/// <summary>
	/// Program reads this key with PlayerPrefs.GetInt as the best distance.
	/// </summary>
	public const string Distance = "Distance";
	public const string TotalUnlockedChars = "TotalUnlockedChars";
	public const string Coins = "Coins";
	public const string Keys = "Keys";
}
