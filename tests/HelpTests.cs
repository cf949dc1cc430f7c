/*
 * Exercises the tutorial hints inside a loaded Game scene. StartRunWithHelp adds a HelpController
 * with four hint textures and a help trigger box, runs half a second and returns the
 * straight-runner singleton. Each test then moves a named obstacle onto that trigger with
 * IntoHelpTrigger. It reads Time.timeScale to tell whether the run is paused, and hint alpha and
 * position to tell which hint is up. AddHelp has to run before any trigger fires, because the
 * assertions read HelpController.mee.
 */
using UnityEngine;
using Xunit;

/// <summary>Tutorial hints pause the run until the runner makes the move they show.</summary>
public class HelpTests : SceneTest
{
    /// <summary>
    /// Each hint is a bare GUITexture on its own object; the tests only read its color alpha and
    /// transform position.
    /// </summary>
    static GUITexture Hint(string name)
    {
        return Make(name).AddComponent<GUITexture>();
    }

    static void AddHelp()
    {
        Host.Build(() =>
        {
            HelpController help = Make("HelpController").AddComponent<HelpController>();
            help.jumpHelp = Hint("jumpHelp");
            help.rollHelp = Hint("rollHelp");
            help.rightHelp = Hint("rightHelp");
            help.leftHelp = Hint("leftHelp");
        });
    }

    static PlyerMStright StartRunWithHelp()
    {
        GameScene.Register();
        Load("Game");
        AddHelp();
        // IntoHelpTrigger finds this box by the name helpTrigger, so no other object may use that
        // name.
        Host.Build(() => Host.Box("helpTrigger", new Vector3(20f, 1f, 600f), new Vector3(4f, 4f, 4f), "Untagged", true).AddComponent<HelpTriggerScript>());
        Host.Run(0.5f);
        return PlyerMStright.playerStraight;
    }

    static void IntoHelpTrigger(GameObject obstacle)
    {
        // Host.Frame lets the contact with the trigger be processed before the caller asserts.
        obstacle.transform.position = GameObject.Find("helpTrigger").transform.position;
        Host.Frame();
    }

    [Fact]
    public void AHintPausesTheRunUntilTheRunnerMakesItsMove()
    {
        PlyerMStright runner = StartRunWithHelp();
        Assert.True(PlayerPrefsX.GetBool(GameEnums.canShowHelp));
        IntoHelpTrigger(GameObject.Find("Obstacle3"));
        // A timeScale of 0 is how these tests detect a run paused for a hint.
        Assert.Equal(0f, Time.timeScale);
        GUITexture jumpHint = HelpController.mee.jumpHelp;
        float y = jumpHint.transform.position.y;
        // One frame later the hint is at alpha 0.5 and has moved vertically, so it animates while
        // time is stopped.
        Host.Frame();
        Assert.Equal(0.5f, jumpHint.color.a);
        Assert.NotEqual(y, jumpHint.transform.position.y);

        // An upward 200-pixel swipe is the jump move: it sets Jump, restores timeScale to 1 and
        // fades the hint to 0.
        Swipe(0f, 200f);
        Assert.True(runner.anim.GetBool("Jump"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, jumpHint.color.a);
        // A second obstacle in the same trigger no longer pauses, so the jump hint is shown once.
        IntoHelpTrigger(GameObject.Find("Obstacle4"));
        Assert.Equal(1f, Time.timeScale);

        GameObject slide = null;
        // The slide box is built away from the trigger, so only IntoHelpTrigger brings it into
        // contact.
        Host.Build(() => slide = Host.Box("slide", new Vector3(-40f, 1f, 0f), Vector3.one, "SlideObstacle", true));
        IntoHelpTrigger(slide);
        Assert.Equal(0f, Time.timeScale);
        Host.Frame();
        Assert.Equal(0.5f, HelpController.mee.rollHelp.color.a);
    }

    [Fact]
    public void SavedHelpOffShowsNothingAndRollComesBeforeJump()
    {
        // With canShowHelp saved as false, the obstacle neither pauses the run nor sets
        // showJumpHelp.
        PlayerPrefsX.SetBool(GameEnums.canShowHelp, false);
        StartRunWithHelp();
        IntoHelpTrigger(GameObject.Find("Obstacle3"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(HelpTriggerScript.showJumpHelp);

        PlayerPrefsX.SetBool(GameEnums.canShowHelp, true);
        AddHelp();
        // With both flags forced on together, only rollHelp reaches 0.5 after a frame; the
        // downward swipe clears canShowRoll and lets jumpHelp appear.
        HelpTriggerScript.showJumpHelp = HelpTriggerScript.showRollHelp = true;
        Host.Frame();
        Assert.Equal(0.5f, HelpController.mee.rollHelp.color.a);
        Assert.NotEqual(0.5f, HelpController.mee.jumpHelp.color.a);
        Swipe(0f, -200f);
        Assert.False(HelpController.canShowRoll);
        Assert.Equal(0.5f, HelpController.mee.jumpHelp.color.a);
    }
}
