/*
 * Drives three groups of game scripts through the engine host and checks what they leave behind: a
 * word game whose A key collects the letter on show, a rope moved by tilt, arrow keys and screen
 * touches, and a scene of moving, turning, pulsing and fading objects. Each test builds its
 * objects inside Host.Build, then feeds input with Host.Key, Host.Tilt, Host.Tap and
 * Host.Press/Move/Release. It advances time with Host.Frame or Host.Run and asserts on transforms,
 * velocities, fields and material values. Each key press is lifted again after its frame, before
 * the next input.
 */
using UnityEngine;
using Xunit;

/// <summary>The word game, the rope control and the moving scenery.</summary>
public class SceneryTests : SceneTest
{
    [Fact]
    public void KeyACollectsTheShownLetterAndAFinishedWordStartsTheNext()
    {
        testwordbse game = null;
        Host.Build(() =>
        {
            game = Make("word").AddComponent<testwordbse>();
            game.alphabets = new GameObject[26];
            for (int i = 0; i < 26; i++)
            {
                // The letter string is declared inside the loop, so each Prefab factory captures
                // its own letter and the clones come out named A(Clone) to Z(Clone).
                string letter = ((char)('A' + i)).ToString();
                game.alphabets[i] = Host.Prefab(null, () => Make(letter));
            }
        });
        // Building the game already instantiates B, the first letter to collect, as a clone of its
        // prefab.
        Assert.True(GameObject.Find("B(Clone)"));
        // Press 6 finishes the first word and shows RAT's R. Press 38 leaves word BHASSU with str
        // "B", so the 37 presses before it completed whole words and the word list came back round
        // to BHASSU.
        for (int press = 1; press <= 38; press++)
        {
            // Only KeyCode.A is ever pressed, yet str fills with the word's letters, so the key
            // takes whatever letter is on show rather than matching it.
            Host.Key(KeyCode.A, true);
            Host.Frame();
            Host.Key(KeyCode.A, false);
            if (press == 1)
            {
                Assert.Equal("B", game.str);
                Assert.False(GameObject.Find("B(Clone)"));
                Assert.True(GameObject.Find("H(Clone)"));
            }
            if (press == 6)
            {
                Assert.Equal(string.Empty, game.str);
                Assert.Equal("RAT", game.word);
                Assert.True(GameObject.Find("R(Clone)"));
            }
        }
        Assert.Equal("BHASSU", game.word);
        Assert.Equal("B", game.str);
        Assert.True(GameObject.Find("H(Clone)"));
    }

    [Fact]
    public void TiltKeysAndTheGuiPushTheRope()
    {
        Rigidbody body = null;
        Host.Build(() =>
        {
            GameObject rope = Make("rope");
            body = rope.AddComponent<Rigidbody>();
            body.useGravity = false;
            rope.AddComponent<HingeJoint>();
            rope.AddComponent<playerControl>();
        });
        // Gravity is off, so only the control moves the body: a tilt of 0.5 gives x velocity 1,
        // right arrow then takes it to 2 and left arrow back to 1.
        Host.Tilt(new Vector3(0.5f, 0f, 0f));
        Host.Frame();
        Assert.Equal(1f, body.velocity.x, 4);
        Host.Tilt(Vector3.zero);
        Host.Key(KeyCode.RightArrow, true);
        Host.Frame();
        Assert.Equal(2f, body.velocity.x, 4);
        Host.Key(KeyCode.RightArrow, false);
        Host.Key(KeyCode.LeftArrow, true);
        Host.Frame();
        Host.Key(KeyCode.LeftArrow, false);
        Assert.Equal(1f, body.velocity.x, 4);
        Host.Key(KeyCode.DownArrow, true);
        Host.Frame();
        // Down arrow removes the rope's hinge joint.
        Assert.Null(body.GetComponent<HingeJoint>());

        // This tap near the top-left turns tilt mode off. The tilt of 1 that follows leaves x
        // velocity at 1, and only the held press at (50, 75) drives it below zero.
        Host.Tap(new Vector2(50f, Screen.height - 25f));
        Assert.False(playerControl.isTiltMode);
        Host.Tilt(new Vector3(1f, 0f, 0f));
        Host.Frame();
        Assert.Equal(1f, body.velocity.x, 4);
        Host.Press(new Vector2(50f, 75f));
        Host.Run(0.1f);
        Host.Release();
        Assert.True(body.velocity.x < 0f);
        // A tap 100 pixels further right on the same row turns tilt mode back on.
        Host.Tap(new Vector2(150f, Screen.height - 25f));
        Assert.True(playerControl.isTiltMode);
    }

    [Fact]
    public void SceneryMovesTurnsPulsesAndFades()
    {
        GameObject spin = null, hero = null, circle = null, bob = null, blimp = null, blink = null, slide = null, target = null, looker = null, dummy = null, pushed = null;
        Host.Build(() =>
        {
            LoopTrackCs track = Make("track").AddComponent<LoopTrackCs>();
            // The track component is added disabled, so its update does not run here.
            track.enabled = false;
            spin = Make("spinner");
            hero = Make("hero", spin.transform);
            spin.AddComponent<spinner>().myHero = hero;
            circle = Make("circle");
            circle.AddComponent<TestCircleLoop>();
            bob = Make("bob");
            bob.AddComponent<pingPong2>().yCenter = 20f;
            blimp = Make("blimp");
            MovingObstacle moving = blimp.AddComponent<MovingObstacle>();
            moving.speed = 10f;
            moving.waypoints = new[] { Make("w1", null, new Vector3(0f, 0f, 5f)).transform, Make("w2", null, new Vector3(0f, 0f, 10f)).transform };
            blink = Make("blink");
            blink.transform.localScale = new Vector3(2f, 2f, 2f);
            blink.AddComponent<Renderer>();
            blink.AddComponent<blinkEffect>();
            dummy = Make("dummy");
            dummy.AddComponent<Renderer>();
            dummy.AddComponent<dummyScript>();
            target = Make("slid");
            slide = Make("slider");
            slide.AddComponent<objectsSlide>().targetObj = target;
            looker = Make("camera");
            looker.AddComponent<PlayerCamera>().target = Make("lookAt", null, new Vector3(10f, 0f, 0f)).transform;
            // Both boxes sit at z 300 with tag Obstacle, but only pushed carries the Obstacle
            // script.
            pushed = Host.Box("pushed", new Vector3(0f, 0f, 300f), Vector3.one, "Obstacle", true);
            pushed.AddComponent<Obstacle>();
            Host.Box("other", new Vector3(0f, 0f, 300f), Vector3.one, "Obstacle", true);
        });
        // Left arrow puts the hero, a child of the spinner, at local x 16, and right arrow then
        // puts it at 25. Over those two frames pushed goes from z 300 to 330.
        Host.Key(KeyCode.LeftArrow, true);
        Host.Frame();
        Assert.Equal(new Vector3(16f, 0f, 0f), hero.transform.localPosition);
        Host.Key(KeyCode.LeftArrow, false);
        Host.Key(KeyCode.RightArrow, true);
        Host.Frame();
        Host.Key(KeyCode.RightArrow, false);
        Assert.Equal(new Vector3(25f, 0f, 0f), hero.transform.localPosition);
        Assert.Equal(330f, pushed.transform.position.z);

        Host.Press(new Vector2(600f, 300f));
        Host.Frame();
        Host.Move(new Vector2(400f, 300f));
        // y0 and y1 start at 0 and 100 so that the first samples replace them. They keep bob's
        // highest and lowest height around yCenter 20, later expected between 22.9 and 25 and
        // between 15 and 15.2.
        float y0 = 0f, y1 = 100f, scale = 0f;
        for (int frame = 3; frame <= 240; frame++)
        {
            Host.Frame();
            y0 = Mathf.Max(y0, bob.transform.position.y);
            y1 = Mathf.Min(y1, bob.transform.position.y);
            // Blink's scale is sampled only after 2.05 seconds. At frame 100 it is still its set
            // 2, and the later peak lies between 2.19 and 2.2, about a tenth above.
            if (Time.time > 2.05f) scale = Mathf.Max(scale, blink.transform.localScale.x);
            if (frame == 60) Assert.Equal(1f, dummy.GetComponent<Renderer>().material.GetFloat("_Progress"), 1);
            if (frame == 100) Assert.Equal(2f, blink.transform.localScale.x);
        }
        Host.Release();
        // Both objects turn by a fixed step each frame: one degree of y for the spinner and 0.03
        // degrees of z for the circle. That is why both are compared with Time.frameCount.
        Assert.Equal(Time.frameCount, spin.transform.eulerAngles.y, 1);
        Assert.Equal(Time.frameCount * 0.03f, circle.transform.eulerAngles.z, 1);
        Assert.InRange(y1, 15f, 15.2f);
        Assert.InRange(y0, 22.9f, 25f);
        // With speed 10 and waypoints at z 5 and 10, the blimp has disabled itself by the end and
        // rests between z 8.5 and 10.
        Assert.False(blimp.GetComponent<MovingObstacle>().enabled);
        Assert.InRange(blimp.transform.position.z, 8.5f, 10f);
        Assert.InRange(scale, 2.19f, 2.2f);
        Assert.Equal(1f, dummy.GetComponent<Renderer>().material.GetFloat("_ProgressRev"), 1);
        // The leftward 200-pixel drag from x 600 to 400 has moved the slid target to x between
        // -4.2 and -1.
        Assert.InRange(target.transform.position.x, -4.2f, -1f);
        Host.Frame();
        Host.Press(new Vector2(400f, 300f));
        Host.Frame();
        Host.Move(new Vector2(420f, 300f));
        Host.Run(0.5f);
        Host.Release();
        Host.Frame();
        float slid = target.transform.position.x;
        Host.Run(1f);
        // After the second, 20-pixel drag is released, a further second of running leaves the
        // target where it was.
        Assert.Equal(slid, target.transform.position.x);
        // The camera has turned toward lookAt at x 10, so its forward direction points mostly
        // along +x.
        Assert.True((looker.transform.rotation * Vector3.forward).x > 0.5f);
        // pushed is still at z 330, so the push seen in the first two frames did not happen again.
        Assert.Equal(330f, pushed.transform.position.z);
    }
}
