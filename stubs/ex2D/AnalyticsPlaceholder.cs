// Stand-in for the ex2D plugin's ex2D.Analytics namespace, which the game imports and uses
// nothing of.
namespace ex2D.Analytics
{
    internal static class AnalyticsPlaceholder
    {
    }
}
