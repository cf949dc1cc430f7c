/*
 * Checks scene changes driven by Host's loader. The first test calls three MironoMultiManager goto
 * methods. For each, the loading object is active right after the call and inactive once the next
 * frame has loaded the scene. The second times gameModeSelection's fade and button pops. The third
 * covers Wait's delayed load with DontDestroy, moregamesBtn's store link and sound, and
 * screenTransition's scene change.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scene changes behind the spinning loader, the game-mode screen, and the small
/// scripts that load or keep things across loads.</summary>
public class SceneChangeTests : SceneTest
{
    [Fact]
    public void ScenesLoadBehindTheSpinningLoader()
    {
        Host.Build(KeptManagers);
        Host.Frame();
        GameObject loading = PopupManager.mee.loadingAnim;
        Assert.False(loading.activeSelf);

        // Asserts the spinner shows as soon as go runs and hides after the one frame that loads
        // the level.
        void LoadsBehindTheSpinner(System.Action go, string level)
        {
            go();
            Assert.True(loading.activeSelf);
            Host.Frame();
            Assert.Equal(level, Application.loadedLevelName);
            Assert.False(loading.activeSelf);
        }
        LoadsBehindTheSpinner(MironoMultiManager.mee.gotoGameMode, "selectYourGameMode");
        LoadsBehindTheSpinner(MironoMultiManager.mee.gotoCharSel, "characterSelection");
        LoadsBehindTheSpinner(() => MironoMultiManager.mee.gotoInGame(), "Game");
        // Entering the game also sets Playing, shows the blur board and hides the first popup.
        Assert.Equal(MironoMultiManager.GameState.Playing, MironoMultiManager.MyGameState);
        Assert.True(PopupManager.mee.blurBoard.activeSelf);
        Assert.False(PopupManager.mee.popups[0].activeSelf);
    }

    [Fact]
    public void TheGameModeScreenFadesInAndPopsEachButtonWithASound()
    {
        gameModeSelection screen = null;
        Host.Build(() =>
        {
            screen = Make("gameMode").AddComponent<gameModeSelection>();
            screen.bg1 = Make("bg1");
            screen.bg1.AddComponent<SpriteRenderer>();
            screen.allElements = new[] { Make("single"), Make("multi"), Make("back") };
            screen.popsSound = new AudioClip("pop");
        });
        Host.Frame();
        SpriteRenderer bg = screen.bg1.GetComponent<SpriteRenderer>();
        // The background starts at alpha 0 and the buttons at zero scale. The first pop sound
        // falls between 0.95 and 1.05 s, all three pops by 1.4 s and none after, ending at alpha
        // 1.
        Assert.Equal(0f, bg.color.a);
        Assert.Equal(Vector3.zero, screen.allElements[0].transform.localScale);
        Host.Run(0.95f);
        Assert.Empty(Host.Played);
        Host.Run(0.1f);
        Assert.Single(Host.Played);
        Host.Run(0.35f);
        Assert.Equal(3, Host.Played.Count(c => c == screen.popsSound));
        Host.Run(3f);
        Assert.Equal(1f, bg.color.a);
        Assert.Equal(Vector3.one, screen.allElements[2].transform.localScale);
        Assert.Equal(3, Host.Played.Count);
    }

    [Fact]
    public void WaitFadesKeptObjectsAndMoreGames()
    {
        int fadedLoads = 0;
        // Counts builds of SM3DLevel-1Change so the transition can be shown to load it exactly
        // once.
        Host.Scene("SM3DLevel-1Change", () => fadedLoads++);
        Wait.NextScene = "Menu";
        GameObject kept = null, left = null;
        Host.Build(() =>
        {
            MainCamera(new Vector3(0f, 0f, -10f));
            Make("wait").AddComponent<Wait>();
            kept = Make("kept");
            kept.AddComponent<DontDestroy>();
            left = Make("left");
            moregamesBtn more = Host.Box("moreGames", Vector3.zero, Vector3.one).AddComponent<moregamesBtn>();
            more.BtnSound = new AudioClip("click");
        });
        Host.Tap(Camera.main, Vector3.zero);
        Assert.Equal(new[] { "market://search?q=bribevia" }, Host.OpenedUrls);
        Assert.Equal("click", Host.Played.Single().name);
        // Wait loads NextScene between 0.2 and 0.3 s; the DontDestroy object survives the load and
        // the other is destroyed.
        Host.Run(0.2f);
        Assert.Equal(string.Empty, Application.loadedLevelName);
        Host.Run(0.1f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.True(kept);
        Assert.False(left);

        Host.Build(() => Make("transition").AddComponent<screenTransition>());
        // screenTransition loads SM3DLevel-1Change within three seconds.
        Host.Run(3f);
        Assert.Equal("SM3DLevel-1Change", Application.loadedLevelName);
        Assert.Equal(1, fadedLoads);
    }
}
