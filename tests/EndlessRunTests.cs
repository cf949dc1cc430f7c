/*
 * Drives the Game scene frame by frame and checks the endless run. The themes of two tracks should
 * alternate ahead of the runner, and the speed, distance label, mini-map, power-ups, obstacles and
 * camera should keep up with it. Swipes should change lane, jump and roll, and an obstacle should
 * end the run, save the distance and lead to the TryAgain scene. Each test starts with StartRun
 * and reads the runner from PlyerMStright.playerStraight; Land steps frames until the runner is
 * back down.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The endless run in the game scene the example builds, and the runner's moves.</summary>
public class EndlessRunTests : SceneTest
{
    /// <summary>
    /// The scene is registered before it is loaded by name, then half a second of frames runs
    /// before the runner is read.
    /// </summary>
    static PlyerMStright StartRun()
    {
        GameScene.Register();
        Load("Game");
        Host.Run(0.5f);
        return PlyerMStright.playerStraight;
    }

    static void Land(PlyerMStright runner)
    {
        // Steps single frames until the runner's y is 0.51 or less; the 600-frame cap stops a
        // runner that never lands from hanging the test.
        for (int i = 0; i < 600 && runner.transform.position.y > 0.51f; i++) Host.Frame();
    }

    [Fact]
    public void ThemesFollowEachOtherAsTheRunnerAdvances()
    {
        PlyerMStright runner = StartRun();
        GameObject obstacle = GameObject.Find("Obstacle0");
        GameObject[] powerUps = missionsScript.mee.powerUps_NoMissions;
        // Runs until some power-up has been given a parent, then on to the 9 s mark, so the
        // remaining span is 9 s less the time already passed.
        for (int i = 0; i < 600 && !powerUps.Any(p => p.transform.parent != null); i++) Host.Frame();
        Host.Run(9f - Time.time);

        Assert.Equal("Player", runner.name);
        Assert.True(runner.transform.position.z > 400f);
        // Active themes of both tracks, sorted by z: they must alternate track1, track2, and each
        // must start one ThemeLength after the one before, to 3 decimal places.
        List<GameObject> placed = Object.FindObjectOfType<LoopTrackCs>().track1.themes
            .Concat(Object.FindObjectOfType<LoopTrackCs>().track2.themes)
            .Where(t => t.activeSelf).OrderBy(t => t.transform.position.z).ToList();
        Assert.True(placed.Count >= 4);
        for (int i = 0; i < placed.Count; i++)
        {
            Assert.StartsWith(i % 2 == 0 ? "track1" : "track2", placed[i].name);
            if (i > 0) Assert.Equal(placed[i - 1].transform.position.z + GameScene.ThemeLength, placed[i].transform.position.z, 3);
        }
        // Speed is 45 plus 2.5 per pair of placed themes, rounded up by integer division: 5 themes
        // give (5+1)/2 = 3 and so 52.5.
        Assert.Equal(45f + 2.5f * ((placed.Count + 1) / 2), runner.PlayerVelocity);
        // The label shows z / 4 rounded, so z = 412 reads 103.
        Assert.Equal(Mathf.RoundToInt(runner.transform.position.z / 4f).ToString(), Gui_PlayArea.gui.distanceTxt.text);
        Assert.True(GameObject.Find("miniMapPlayer").transform.position.y > 0.1f);
        Assert.Contains(powerUps, p => p.transform.parent != null && p.transform.parent.name == "boosterPlace");
        Assert.True(obstacle.transform.position.z > runner.transform.position.z);
        // Obstacles stand in one of three lanes at x -10, 0 or 10.
        Assert.Contains(obstacle.transform.position.x, new[] { -10f, 0f, 10f });
        Vector3 cam = Camera.main.transform.position;
        Assert.InRange(cam.z, runner.transform.position.z - 30f, runner.transform.position.z);
    }

    [Fact]
    public void SwipesMoveTheRunnerAndAnObstacleEndsTheRun()
    {
        PlyerMStright runner = StartRun();
        // One swipe right reaches lane 2 and a second stays there; three swipes left end at lane
        // 0, the other edge.
        Swipe(200f, 0f);
        Assert.Equal(2, runner.currentIndex);
        Swipe(200f, 0f);
        Assert.Equal(2, runner.currentIndex);
        Swipe(-200f, 0f);
        Swipe(-200f, 0f);
        Swipe(-200f, 0f);
        Assert.Equal(0, runner.currentIndex);
        // Swipes of 10 units are too short to count, so neither the lane nor the roll flag
        // changes.
        Swipe(-10f, 0f);
        Swipe(0f, -10f);
        Assert.Equal(0, runner.currentIndex);
        Assert.False(runner.anim.GetBool("Roll"));

        // The runner is let land before each swipe, first so the jump is allowed, then so the roll
        // follows the jump's landing.
        Land(runner);
        Swipe(0f, 200f);
        Assert.True(runner.anim.GetBool("Jump"));
        Assert.True(runner.GetComponent<Rigidbody>().velocity.y > 5f);
        Land(runner);
        Swipe(0f, -200f);
        Assert.True(runner.anim.GetBool("Roll"));

        GameObject obstacle = GameObject.Find("Obstacle2");
        // An obstacle 2 units ahead of the player model ends the run on the next frame.
        obstacle.transform.position = runner.myplayer.transform.position + new Vector3(0f, 0f, 2f);
        Host.Frame();
        Assert.True(runner.StopRun);
        Assert.True(runner.anim.GetBool("Dead"));
        Assert.Equal(SmoothFollowCs.distanceTraveled, PlayerPrefs.GetInt(GameEnums.Distance));
        // The scene changes about 2 s after the crash: still Game at 1.9 s, TryAgain by 2.1 s.
        Host.Run(1.9f);
        Assert.Equal("Game", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("TryAgain", Application.loadedLevelName);
    }

    [Fact]
    public void JumpNeedsGroundAndTheBestDistanceIsKeptOnlyWhenBeaten()
    {
        // A best distance of 100000 is out of reach in this short run, so it must survive the
        // crash unchanged.
        PlayerPrefs.SetInt(GameEnums.Distance, 100000);
        PlyerMStright runner = StartRun();
        Swipe(0f, 200f);
        Host.Run(0.3f);
        float rising = runner.GetComponent<Rigidbody>().velocity.y;
        Assert.False(runner.isGround);
        // The runner is airborne after 0.3 s, so a second swipe up must not add lift; only gravity
        // has slowed the climb.
        Swipe(0f, 200f);
        Assert.True(runner.GetComponent<Rigidbody>().velocity.y < rising);

        GameObject.Find("Obstacle2").transform.position = runner.myplayer.transform.position + new Vector3(0f, 0f, 2f);
        Host.Frame();
        Assert.True(runner.StopRun);
        Assert.Equal(100000, PlayerPrefs.GetInt(GameEnums.Distance));
    }
}
