// Stand-in for the engine's ISocialPlatform: what a social platform (Play Games here) offers.
namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}
