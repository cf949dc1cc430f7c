/*
 * Builds the main menu from code: a camera, a PopupManager with blur and loading objects,
 * background music, ad and multiplayer managers, and a MenuPage wired to its elements, plus six
 * named boxes that taps hit by name. The first test follows the menu's timed opening and then each
 * button. The second checks the mute switch against PlayerPrefs and both sound managers. The third
 * drives BGSoundManager and SoundManager directly. Statics such as MenuPage.isSinglePlayer and
 * missionsScript.missionsEnabled are set before a tap so the test can see the tap flip them.
 */
using System.Linq;
using Ads;
using PlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu, the sound switch, music and effects.</summary>
public class MenuTests : SceneTest
{
    static MenuPage BuildMenu()
    {
        MenuPage menu = null;
        Host.Build(() =>
        {
            MainCamera(new Vector3(0f, 0f, -10f));
            PopupManager popups = Make("PopupManager").AddComponent<PopupManager>();
            popups.blurBoard = Make("blurBoard");
            popups.loadingAnim = Make("loading");
            popups.loadingAnim.AddComponent<charSelectLoader>();
            // The clip is named so the test can identify it later on BGSoundManager's source.
            Make("MenuBgSound").AddComponent<MenuBgSound>().menuMusic = new AudioClip("menu music");
            Make("AdManager").AddComponent<AdManager>();
            Make("MironoMultiManager").AddComponent<MironoMultiManager>();
            menu = Make("MenuPage").AddComponent<MenuPage>();
            menu.Player = Make("Player");
            menu.title1 = Make("title1");
            menu.SkyBggameObject = Make("sky");
            menu.settingsPatch = Make("settingsPatch");
            menu.SettingsPop = Make("SettingsPop");
            menu.audioBtn = Make("audioBtn");
            menu.MgBtn = Make("MgBtn");
            menu.allElements = new[] { Make("play"), Make("store"), Make("social") };
            menu.loadImage = Make("loadImage").AddComponent<Image>();
            menu.BtnSound = new AudioClip("click");
            string[] buttons = { "Settings", "sttingClose", "MG", "ach", "ledd", "PlayButton" };
            // Boxes sit 2 units apart, so each named tap hits one button only.
            for (int i = 0; i < buttons.Length; i++) Host.Box(buttons[i], new Vector3(i * 2f - 5f, 0f, 0f), Vector3.one);
        });
        return menu;
    }

    [Fact]
    public void TheMenuOpensWithMusicAndItsButtonsActByName()
    {
        MenuPage menu = BuildMenu();
        Assert.Equal("menu music", BGSoundManager.Instance.GetComponent<AudioSource>().clip.name);
        // The click effect is already played when the menu opens, and the Menu ad page is shown.
        Assert.Contains(Host.Played, c => c.name == "click");
        Assert.Contains("Menu", AdNetwork.Pages);
        // At 1.9 s the load image is full and the elements at scale one. By 2.6 s the fill is 0
        // and the elements are at zero. Three seconds later the last element is back at scale one.
        Host.Run(1.9f);
        Assert.Equal(1f, menu.loadImage.fillAmount);
        Assert.Equal(Vector3.one, menu.allElements[0].transform.localScale);
        Host.Run(0.2f);
        Assert.Equal(Vector3.one, menu.allElements[0].transform.localScale);
        Host.Run(0.5f);
        Assert.Equal(0f, menu.loadImage.fillAmount);
        Assert.Equal(Vector3.zero, menu.allElements[0].transform.localScale);
        Host.Run(3f);
        Assert.Equal(Vector3.one, menu.allElements[2].transform.localScale);
        Assert.False(menu.settingsPatch.activeSelf);

        // Settings toggles the settings patch on each tap; sttingClose only closes it.
        Tap("Settings");
        Assert.True(menu.settingsPatch.activeSelf);
        Tap("Settings");
        Assert.False(menu.settingsPatch.activeSelf);
        Tap("Settings");
        Tap("sttingClose");
        Assert.False(menu.settingsPatch.activeSelf);

        int sounds = Host.Played.Count;
        // A tap on empty screen plays no sound.
        Host.Tap(new Vector2(5f, 5f));
        Assert.Equal(sounds, Host.Played.Count);
        Tap("MG");
        // MG opens exactly one store search URL; ach then ledd open achievements and leaderboards
        // in that order.
        Assert.Equal(new[] { "market://search?q=bribevia" }, Host.OpenedUrls);
        Tap("ach");
        Tap("ledd");
        Assert.Equal(new[] { "achievements", "leaderboards" }, PlayGamesPlatform.OpenedUI);

        MenuPage.isSinglePlayer = false;
        missionsScript.missionsEnabled = true;
        Tap("PlayButton");
        Assert.True(MenuPage.isSinglePlayer);
        Assert.False(missionsScript.missionsEnabled);
        // PlayButton sets single-player and clears missions at once. The scene change falls
        // between 0.9 and 1.1 s, with the loading animation shown and characterSelection loaded.
        Host.Run(0.9f);
        Assert.Equal(string.Empty, Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.True(PopupManager.mee.loadingAnim.activeSelf);
        Assert.Equal("characterSelection", Application.loadedLevelName);
    }

    /// <summary>
    /// A mute switch on a box with a SpriteRenderer and two named sprites, so the shown sprite can
    /// be read by name.
    /// </summary>
    static mute MakeMute()
    {
        mute m = null;
        Host.Build(() =>
        {
            GameObject button = Host.Box("mute", Vector3.zero, Vector3.one);
            button.AddComponent<SpriteRenderer>();
            m = button.AddComponent<mute>();
            m.muteTex = new Sprite { name = "muteTex" };
            m.unMuteTex = new Sprite { name = "unMuteTex" };
        });
        return m;
    }

    [Fact]
    public void TheSoundSwitchFlipsSavesAndMutesBothManagers()
    {
        Host.Build(() => MainCamera(new Vector3(0f, 0f, -10f)));
        mute m = MakeMute();
        SpriteRenderer sprite = m.GetComponent<SpriteRenderer>();
        Assert.Equal("unMuteTex", sprite.sprite.name);
        // Each tap at the origin flips mute1. It saves "True" or "False" as a string under
        // isMuted, swaps the sprite and sets IsMute on both sound managers.
        Host.Tap(Camera.main, Vector3.zero);
        Assert.True(mute.mute1);
        Assert.Equal("True", PlayerPrefs.GetString(GameEnums.isMuted));
        Assert.Equal("muteTex", sprite.sprite.name);
        Assert.True(SoundManager.Instance.IsMute);
        Assert.True(BGSoundManager.Instance.IsMute);
        Host.Tap(Camera.main, Vector3.zero);
        Assert.Equal("False", PlayerPrefs.GetString(GameEnums.isMuted));
        Assert.False(SoundManager.Instance.IsMute);
        Assert.False(BGSoundManager.Instance.IsMute);

        // A new switch reads the saved string when it starts, so it begins muted and shows
        // muteTex.
        PlayerPrefs.SetString(GameEnums.isMuted, "True");
        mute second = MakeMute();
        Assert.True(mute.mute1);
        Assert.Equal("muteTex", second.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void MusicLoopsAndEffectsPlayOnce()
    {
        AudioClip music = new AudioClip("music"), effect = new AudioClip("pop");
        BGSoundManager.Instance.PlayAudioClip(music);
        AudioSource source = BGSoundManager.Instance.GetComponent<AudioSource>();
        // Music loops at a default volume of 0.2; SetVolume takes a percentage, so 50 gives 0.5.
        Assert.True(source.isPlaying && source.loop);
        Assert.Equal(0.2f, source.volume);
        BGSoundManager.Instance.SetVolume(50);
        Assert.Equal(0.5f, source.volume, 5);
        BGSoundManager.Instance.SetPitch(1.5f);
        Assert.Equal(1.5f, source.pitch);
        BGSoundManager.Instance.IsMute = true;
        Assert.True(source.mute);
        BGSoundManager.Instance.StopPlaying();
        Assert.False(source.isPlaying);

        // Effects do not loop, take their volume directly, and each play is recorded once in
        // Host.Played.
        SoundManager.Instance.PlayAudioClip(effect, 0.6f);
        AudioSource effects = SoundManager.Instance.GetComponent<AudioSource>();
        Assert.False(effects.loop);
        Assert.Equal(0.6f, effects.volume);
        Assert.Single(Host.Played, c => c == effect);
    }
}
