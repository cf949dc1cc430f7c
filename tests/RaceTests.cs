/*
 * Tests two racer kinds in hand-built scenes. Rival builds an AIPlayerController over
 * Ground-tagged strips with front, left and right probe triggers on a gravity-free child body. Put
 * drops a tagged trigger box and runs one frame so the racer reacts. Opponents builds two
 * networked Opponent racers and registers them in MironoMultiManager.allPlayersDict. Message
 * delivers ASCII text through RealTimeMultiplayer as if sent by a player. Lane indexes 0, 1 and 2
 * map to x -10, 0 and 10 through myPlayerPos.
 */
using System.Text;
using PlayGames;
using UnityEngine;
using Xunit;

/// <summary>The AI rival's probes, falls and finish, and the multiplayer race.</summary>
public class RaceTests : SceneTest
{
    static void Track()
    {
        LoopTrackCs track = Make("track").AddComponent<LoopTrackCs>();
        // The track component is disabled, so its Update does not run in these tests.
        track.enabled = false;
        track.waterDrops = Make("waterDrops").AddComponent<ParticleEmitter>();
        Make("MironoMultiManager").AddComponent<MironoMultiManager>();
    }

    static AITriggerCheck Probe(string name, Transform probes, float x)
    {
        AITriggerCheck probe = Host.Box(name, Vector3.zero, new Vector3(2f, 2f, 2f), "Untagged", true).AddComponent<AITriggerCheck>();
        probe.transform.parent = probes;
        // Each probe sits 6 units ahead at its lane offset, so the left probe checks lane 0 just
        // in front of the racer.
        probe.transform.localPosition = new Vector3(x, 1f, 6f);
        return probe;
    }

    /// <summary>An AI racer with its front, left and right probes, over ground strips given as lane x and length.</summary>
    static AIPlayerController Rival(float speed, params float[] strips)
    {
        AIPlayerController rival = null;
        Host.Build(() =>
        {
            Track();
            for (int i = 0; i < strips.Length; i += 2)
                Host.Box("ground", new Vector3(strips[i], -0.5f, strips[i + 1] / 2f - 5f), new Vector3(10f, 1f, strips[i + 1]), "Ground");
            rival = GameScene.Racer<AIPlayerController>("AI", new Vector3(0f, 1f, 0f));
            rival.myPlayerPos = new float[] { -10f, 0f, 10f };
            rival.PlayerVelocity = speed;
            rival.playerArrow = Make("arrow", rival.transform);
            GameObject probes = Make("probes", rival.transform);
            // Gives the probe triggers a body without gravity, so they stay with the racer instead
            // of falling.
            probes.AddComponent<Rigidbody>().useGravity = false;
            AITriggerCheck left = Probe("left", probes.transform, -10f), right = Probe("right", probes.transform, 10f);
            left.isLeft = right.isRight = true;
            AITriggerCheck front = Probe("front", probes.transform, 0f);
            front.isFront = true;
            // The front probe holds the side probes so it can consult them when its own lane is
            // blocked.
            front.leftTrigger = left.gameObject;
            front.rightTrigger = right.gameObject;
        });
        return rival;
    }

    static GameObject Put(string tag, Vector3 position, float width = 2f)
    {
        GameObject thing = null;
        Host.Build(() => thing = Host.Box(tag, position, new Vector3(width, 2f, 2f), tag, true));
        Host.Frame();
        return thing;
    }

    [Fact]
    public void TheRivalJumpsRollsFallsBackToItsCheckpointAndFinishesOnce()
    {
        AIPlayerController rival = Rival(10f, -10f, 400f, 0f, 400f, 10f, 400f);
        Host.Run(1f);
        Transform front = GameObject.Find("front").transform;
        // An Obstacle at the front probe makes the rival jump; a SlideObstacle there makes it
        // roll.
        Put("Obstacle", front.position);
        Assert.True(rival.anim.GetBool("Jump"));
        Host.Run(3f);
        Put("SlideObstacle", front.position);
        Assert.True(rival.anim.GetBool("Roll"));

        Vector3 checkpoint = rival.transform.position;
        // A 20-wide startPoint at x 8 records the checkpoint. An obstacle at the player then puts
        // the rival back in lane 2, no more than 11 units past the checkpoint's z, still running.
        Put("startPoint", new Vector3(8f, checkpoint.y, rival.transform.position.z), 20f);
        Host.Run(1f);
        Put("Obstacle", rival.myplayer.transform.position);
        Assert.Equal(2, rival.currentIndex);
        Assert.InRange(rival.transform.position.z, checkpoint.z, checkpoint.z + 11f);
        Assert.False(rival.StopRun);

        // TheEnd stops the run, sets Idle and the Finished state. Moving it away and back does not
        // set Idle again, so the finish counts once.
        GameObject end = Put("TheEnd", rival.myplayer.transform.position);
        Assert.True(rival.StopRun);
        Assert.True(rival.anim.GetBool("Idle"));
        Assert.Equal(MironoMultiManager.GameState.Finished, MironoMultiManager.MyGameState);
        rival.anim.SetBool("Idle", false);
        end.transform.position += new Vector3(0f, 50f, 0f);
        Host.Frame();
        end.transform.position = rival.myplayer.transform.position;
        Host.Frame();
        Assert.False(rival.anim.GetBool("Idle"));
    }

    [Fact]
    public void WithNoGroundAheadTheRivalTurnsToALaneWithGroundOrJumps()
    {
        // At speed 0 with only 8 units of ground ahead, lane 2 has ground and the rival turns
        // there; with no side ground it jumps in lane 1.
        AIPlayerController rival = Rival(0f, 0f, 8f, 10f, 60f);
        Host.Run(1f);
        Assert.Equal(2, rival.currentIndex);

        Host.Reset();
        rival = Rival(0f, 0f, 8f);
        Host.Run(0.2f);
        Assert.Equal(1, rival.currentIndex);
        Assert.True(rival.anim.GetBool("Jump"));

        // Host.Reset takes a seed. With ground on both sides, seed 7 picks a side lane, and an
        // obstacle on the left probe forces lane 2 for seeds 1 to 4.
        Host.Reset(7);
        rival = Rival(0f, 0f, 8f, 10f, 60f, -10f, 60f);
        Host.Run(1f);
        Assert.NotEqual(1, rival.currentIndex);

        for (int seed = 1; seed <= 4; seed++)
        {
            Host.Reset(seed);
            rival = Rival(0f, 0f, 8f, 10f, 60f, -10f, 60f);
            Put("Obstacle", GameObject.Find("left").transform.position);
            Host.Run(0.2f);
            Assert.Equal(2, rival.currentIndex);
        }
    }

    static Opponent[] Opponents()
    {
        Opponent[] racers = new Opponent[2];
        Host.Build(() =>
        {
            Track();
            PopupManager popups = Make("PopupManager").AddComponent<PopupManager>();
            popups.blurBoard = Make("blurBoard");
            popups.loadingAnim = Make("loading");
            popups.popups = new GameObject[0];
            Host.Box("ground", new Vector3(0f, -0.5f, 200f), new Vector3(30f, 1f, 500f), "Ground");
            for (int i = 0; i < racers.Length; i++)
            {
                racers[i] = GameScene.Racer<Opponent>("p" + (i + 1), new Vector3(0f, 1f, i * 5f));
                racers[i].myPlayerPos = new float[] { -10f, 0f, 10f };
                racers[i].opponentArrow = Make("arrow", racers[i].transform);
            }
        });
        Host.Frame();
        // Keys match the sender names used by Message.
        for (int i = 0; i < racers.Length; i++) MironoMultiManager.mee.allPlayersDict["p" + (i + 1)] = racers[i];
        return racers;
    }

    static void Message(string sender, string text)
    {
        RealTimeMultiplayer.Deliver(sender, Encoding.ASCII.GetBytes(text));
        Host.Frame();
    }

    [Fact]
    public void MessagesMoveRacersAndTheFirstFinalScoreEndsTheRace()
    {
        MenuPage.isSinglePlayer = false;
        Opponent[] racers = Opponents();
        Opponent p1 = racers[0];
        p1.StopRun = false;
        Host.Run(0.5f);
        // Message "2" and "1" set p1's lane index, "4" rolls, "3" jumps and "9" changes nothing;
        // p2 stays in lane 1.
        Message("p1", "2");
        Assert.Equal(2, p1.currentIndex);
        Message("p1", "1");
        Assert.Equal(1, p1.currentIndex);
        Assert.Equal(1, racers[1].currentIndex);
        // Waits up to 600 frames for p1 to settle at y 0.51 or below before sending the move
        // commands.
        for (int i = 0; i < 600 && p1.transform.position.y > 0.51f; i++) Host.Frame();
        Message("p1", "9");
        Assert.Equal(1, p1.currentIndex);
        Assert.False(p1.anim.GetBool("Roll"));
        Message("p1", "4");
        Assert.True(p1.anim.GetBool("Roll"));
        Message("p1", "3");
        Assert.True(p1.anim.GetBool("Jump"));

        MironoMultiManager.MyGameState = MironoMultiManager.GameState.Playing;
        // The first final score parses the vector text and stores z 120 as p1's distance. It stops
        // and idles every racer and sets Finished. A second score is logged as a duplicate and
        // leaves 120.
        MironoMultiManager.mee.checkIsGameEnd("p1", "(0.0, 0.0, 120.0)");
        Assert.Equal(MironoMultiManager.GameState.Finished, MironoMultiManager.MyGameState);
        foreach (Opponent racer in racers) Assert.True(racer.StopRun && racer.anim.GetBool("Idle"));
        Assert.Equal(120f, MironoMultiManager.mee.GetRacerPosDistance("p1"));
        MironoMultiManager.mee.checkIsGameEnd("p1", "(0.0, 0.0, 130.0)");
        Assert.Equal(120f, MironoMultiManager.mee.GetRacerPosDistance("p1"));
        Assert.Contains(Host.Logs, l => l.Contains("duplicate finish"));

        MenuPage.isSinglePlayer = true;
        // addCharNames succeeds for p2 and, after a frame, loads Game in the Playing state and
        // clears the single-player flag.
        Assert.True(MironoMultiManager.mee.addCharNames("p2", "Player1"));
        Host.Frame();
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(MironoMultiManager.GameState.Playing, MironoMultiManager.MyGameState);
        Assert.False(MenuPage.isSinglePlayer);
    }

    [Fact]
    public void AFallenOpponentRespawnsNearTheHeroOrDropsFarFromIt()
    {
        MenuPage.isSinglePlayer = false;
        MironoMultiManager.MyGameState = MironoMultiManager.GameState.Playing;
        Opponent p1 = Opponents()[0];
        p1.StopRun = false;
        LoopTrackCs.MyHeroTransform = Make("hero").transform;
        Host.Run(0.5f);
        // A fallen opponent near the hero respawns at the checkpoint's x 8 and z in lane 2; with
        // the hero 5000 units ahead it drops to y -10 instead.
        GameObject checkpoint = Put("startPoint", new Vector3(8f, 1f, p1.transform.position.z), 20f);
        Put("Obstacle", p1.myplayer.transform.position);
        Assert.Equal(2, p1.currentIndex);
        Assert.Equal(8f, p1.transform.position.x);
        Assert.Equal(checkpoint.transform.position.z, p1.transform.position.z);

        LoopTrackCs.MyHeroTransform.position = new Vector3(0f, 0f, 5000f);
        Put("Obstacle", p1.myplayer.transform.position);
        Assert.Equal(-10f, p1.transform.position.y);
    }
}
