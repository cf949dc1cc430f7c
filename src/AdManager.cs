using UnityEngine;
using Ads;
using PlayGames;
using Stores;

/// <summary>
/// Hands ad pages to the ad network, achievements and leaderboards to Play Games, and purchases
/// to billing.
/// </summary>
public class AdManager : MonoBehaviour {
	public static AdManager instance;
	public enum PageType { Menu, InGame, LF }

	void Awake () {
		instance = this;
		PlayGamesPlatform.Activate();
	}

	public void RunActions(PageType page, int first, int second)
	{
		AdNetwork.RunActions(page.ToString(), first, second);
	}

	public void ShowAchievements()
	{
		Social.ShowAchievementsUI();
	}

	public void ShowLeaderBoards()
	{
		Social.ShowLeaderboardUI();
	}

	public void BuyItem(int index)
	{
		Billing.Purchase(index);
	}
}
