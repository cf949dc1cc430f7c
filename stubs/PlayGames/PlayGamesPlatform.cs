// Stand-in for the Play Games services: achievements and leaderboards screens, recorded as
// opened, since none can be shown here.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace PlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static readonly List<string> OpenedUI = new List<string>();

        internal static void Reset()
        {
            OpenedUI.Clear();
            RealTimeMultiplayer.Reset();
        }

        public static void Activate() { Social.Active = new PlayGamesPlatform(); }

        public void ShowAchievementsUI() { OpenedUI.Add("achievements"); }
        public void ShowLeaderboardUI() { OpenedUI.Add("leaderboards"); }
    }
}
