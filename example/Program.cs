/*
 * Drives one run: after Register and LoadLevel it steps frames until 60 s of game time, swiping
 * every third second and reporting each second. It stops early once "TryAgain" loads, then lists
 * script errors and exits 0 only if none were recorded and the runner stopped.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: the host's part for one endless run. It loads the "Game" scene, runs frames at 60 a
/// second, swipes now and then, and prints a line a second of game time until the run ends and
/// "TryAgain" loads.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Invariant culture so the F formats print a dot as decimal separator.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Reset();
        GameScene.Register();
        Application.LoadLevel("Game");
        Host.Frame();

        Vector2 middle = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Vector2[] swipes = { new Vector2(200f, 0f), new Vector2(0f, 200f), new Vector2(-200f, 0f), new Vector2(-200f, 0f), new Vector2(200f, 0f) };
        bool ended = false;
        int second = 0;
        while (Time.time < 60f)
        {
            if (Time.time >= second)
            {
                // Swipes at seconds 2, 5, 8, 11, 14 and on, taking swipes in turn: second 2 gives
                // index 0, right; second 5 gives 1, up; then left, left, right, and second 17
                // wraps to right. From lane 1 that is lane 2, a jump, then lanes 1, 0, 1.
                if (second % 3 == 2) Host.Swipe(middle, middle + swipes[second / 3 % swipes.Length]);
                Report(second++);
            }
            Host.Frame();
            PlyerMStright runner = PlyerMStright.playerStraight;
            // ended latches so the end line prints once; StopRun is set by Fall or finishGameNew.
            if (!ended && runner && runner.StopRun)
            {
                ended = true;
                Console.WriteLine("run ended: hit an obstacle at z {0:F0} in lane {1}; best distance {2}",
                    runner.transform.position.z, runner.currentIndex, PlayerPrefs.GetInt(GameEnums.Distance));
            }
            if (Application.loadedLevelName == "TryAgain")
            {
                Console.WriteLine("level loaded: TryAgain");
                break;
            }
        }
        foreach (Exception e in Host.Errors) Console.WriteLine("script error: " + e);
        Environment.Exit(Host.Errors.Count == 0 && ended ? 0 : 1);
    }

    static void Report(int second)
    {
        PlyerMStright runner = PlyerMStright.playerStraight;
        if (!runner) return;
        GameObject last = null;
        foreach (string track in new[] { "track1", "track2" })
            for (int i = 0; i < 19; i++)
            {
                GameObject theme = GameObject.Find(track + "-theme" + i);
                // Keeps the piece furthest along z; GameObject.Find returns only active objects,
                // so inactive pieces are skipped and "start" prints while none is active.
                if (theme && (!last || theme.transform.position.z > last.transform.position.z)) last = theme;
            }
        Console.WriteLine("{0,2}s lane {1} z {2,6:F1} distance {3,4} speed {4,4:F1} theme {5}", second, runner.currentIndex,
            runner.transform.position.z, Gui_PlayArea.gui.distanceTxt.text, runner.PlayerVelocity, last ? last.name : "start");
    }
}
