/*
 * Loads the registered Game scene and taps the pause panel's objects through Gui_PlayArea's UI
 * camera. The first test pauses and closes the panel, then pauses again for reset and for home. On
 * every exit it checks that timeScale goes back to 1. The second test shows the panel without
 * pausing and checks that its home button does nothing.
 */
using Ads;
using UnityEngine;
using Xunit;

/// <summary>The pause panel stops the game and its music, resumes, reloads or goes home.</summary>
public class PauseTests : SceneTest
{
    static void TapUI(string name)
    {
        // Projects the named object's world position through the UI camera, so it must be active
        // and findable by name.
        Host.Tap(Gui_PlayArea.gui.UICamera, GameObject.Find(name).transform.position);
    }

    static void StartRun()
    {
        GameScene.Register();
        Load("Game");
        Host.Run(0.5f);
    }

    [Fact]
    public void PauseStopsTheGameAndThePanelResumesReloadsOrGoesHome()
    {
        StartRun();
        AudioSource music = BGSoundManager.Instance.GetComponent<AudioSource>();
        Assert.Equal("game music", music.clip.name);
        TapUI("pause");
        Assert.True(Gui_PlayArea.gamePause);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(music.isPlaying);
        Assert.True(Gui_PlayArea.gui.pausePanel.activeSelf);
        Assert.True(SoundManager.Instance.IsMute);
        // Pausing also stops time and music, mutes effects and shows the LF ad page.
        Assert.Contains("LF", AdNetwork.Pages);

        TapUI("closebutton");
        Assert.False(Gui_PlayArea.gui.pausePanel.activeSelf);
        Assert.False(Gui_PlayArea.gamePause);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(music.isPlaying);
        Assert.False(SoundManager.Instance.IsMute);

        // After reset the old LoopTrackCs is destroyed and reads as false, while a new one has
        // taken the static.
        LoopTrackCs before = LoopTrackCs.looptrackCs;
        TapUI("pause");
        TapUI("reset");
        Assert.False(before);
        Assert.True(LoopTrackCs.looptrackCs);
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);

        Host.Run(0.5f);
        TapUI("pause");
        TapUI("home");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);

        // After returning from the menu, pausing still stops the fresh scene's music.
        Load("Game");
        Host.Run(0.5f);
        TapUI("pause");
        Assert.True(Gui_PlayArea.gui.pausePanel.activeSelf);
        Assert.False(BGSoundManager.Instance.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PanelTapsAreIgnoredWhenNotPaused()
    {
        StartRun();
        Gui_PlayArea.gui.pausePanel.SetActive(true);
        TapUI("home");
        Assert.Equal("Game", Application.loadedLevelName);
    }
}
