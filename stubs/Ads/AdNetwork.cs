// Stand-in for the ad network: no ads can be shown here; it records the pages ads were run for.
using System.Collections.Generic;

namespace Ads
{
    public static class AdNetwork
    {
        public static readonly List<string> Pages = new List<string>();

        internal static void Reset() { Pages.Clear(); }

        public static void RunActions(string page, int first, int second) { Pages.Add(page); }
    }
}
