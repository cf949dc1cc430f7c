/*
 * Builds the LevelSelection scene in code. It adds a camera whose RTCameraController is capped at
 * Toplimit 50, the UI controller, five named tap boxes, a missions popup and a LevelsManager. It
 * also adds a horizontal slider whose level buttons copy a 100-pixel GUITexture. OpenLevels loads
 * the scene and runs one frame, so the slider has created its buttons before a test reads
 * itemArray. The tests then check where each tap leads, how far the slider page can be dragged,
 * and how vertical drags move the camera between 0 and the top limit.
 */
using UnityEngine;
using Xunit;

/// <summary>The level screen's taps, its level slider and its dragged camera.</summary>
public class LevelSelectionTests : SceneTest
{
    /// <summary>Loads the level screen and runs its first frame, which starts the slider.</summary>
    static SliderControlHorizontal OpenLevels(int levelButtons = 10, bool missionShown = true, bool hideScroller = false)
    {
        // Captured from inside the scene builder, so each call returns the slider of the load it
        // just made.
        SliderControlHorizontal slider = null;
        Host.Scene("LevelSelection", () =>
        {
            Camera cam = MainCamera(new Vector3(0f, 0f, 20f));
            cam.gameObject.AddComponent<RTCameraController>().Toplimit = 50f;
            Make("ui").AddComponent<levelSelectionUI>()._camera = cam;
            string[] buttons = { "replay", "charSelection", "home", "closeMission", "playMissionBtn" };
            for (int i = 0; i < buttons.Length; i++) Host.Box(buttons[i], new Vector3(i * 2f - 4f, 3f, 100f), Vector3.one);
            // When PopupManager.mee already exists from an earlier load, KeptManagers is not
            // called again.
            if (!PopupManager.mee) KeptManagers();
            missionsScript missions = Make("missions").AddComponent<missionsScript>();
            // A zero scale marks the mission popup as hidden; the second test shows the slider
            // then creates no buttons.
            if (!missionShown) missions.transform.localScale = Vector3.zero;
            Make("levels").AddComponent<LevelsManager>().missionPopup = missions.gameObject;
            slider = Make("slider").AddComponent<SliderControlHorizontal>();
            slider.ScrollCamera = cam;
            slider.sliderpage = Make("page");
            slider.refObj = Make("levelButton");
            slider.refObj.AddComponent<GUITexture>().pixelInset = new Rect(0f, 0f, 100f, 100f);
            slider.totalButtons = levelButtons;
            slider.itemArray = new GameObject[levelButtons];
            // The drag area is a ParseProfile-tagged child of the slider; swipes on its screen
            // point move the page, and hideScroller removes it.
            Host.Box("dragArea", new Vector3(0f, -3f, 100f), new Vector3(20f, 2f, 1f), "ParseProfile").transform.parent = slider.transform;
            if (hideScroller) Make("hideScroller").AddComponent<HideFBScroller>();
        });
        Load("LevelSelection");
        Host.Frame();
        return slider;
    }

    /// <summary>
    /// Centre of a button's screen rectangle: a rect at x 10 with width 100 gives x 60, used to tap
    /// a level button.
    /// </summary>
    static Vector2 Center(GameObject button)
    {
        Rect r = button.GetComponent<GUITexture>().GetScreenRect();
        return new Vector2(r.x + r.width / 2f, r.y + r.height / 2f);
    }

    [Fact]
    public void TapsSliderAndCameraOfTheLevelScreen()
    {
        SliderControlHorizontal slider = OpenLevels();
        // While IsFBPopupOpened is set, tapping home is ignored and the scene stays
        // LevelSelection.
        MainMenu.IsFBPopupOpened = true;
        Tap("home");
        Host.Run(0.5f);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        MainMenu.IsFBPopupOpened = false;

        // The slider starts at x 5.5. Buttons are named from 1, so itemArray[2] is Button3. They
        // are parented to the page and spaced 5 units apart, so the tenth sits at local x 45.
        Assert.Equal(5.5f, slider.transform.position.x);
        Assert.True(GameObject.Find("dragArea").activeSelf);
        Assert.Equal("Button3", slider.itemArray[2].name);
        Assert.Equal(slider.sliderpage.transform, slider.itemArray[9].transform.parent);
        Assert.Equal(45f, slider.itemArray[9].transform.localPosition.x);
        Vector2 area = Camera.main.WorldToScreenPoint(GameObject.Find("dragArea").transform.position);
        // A 40-pixel swipe moves the page 0.4 units, one unit per hundred pixels.
        Host.Swipe(area, area + new Vector2(40f, 0f));
        Assert.Equal(0.4f, slider.sliderpage.transform.position.x, 4);
        Host.Tap(Center(slider.itemArray[2]));
        Assert.Contains("do work of Button3", Host.Logs);

        // Closing the mission popup scales it to zero within 0.3 s and destroys the buttons,
        // leaving itemArray null.
        Tap("closeMission");
        Host.Run(0.3f);
        Assert.Equal(Vector3.zero, LevelsManager.mee.missionPopup.transform.localScale);
        Assert.Null(slider.itemArray);
        Assert.False(GameObject.Find("Button3"));

        Camera cam = Camera.main;
        // Dragging down 100 pixels pushes the camera past its start z of 20, and it keeps gliding
        // after release. Long swipes clamp at 0 and at the top limit 50. Once the popup is visible
        // again, drags leave the camera where it is.
        Host.Swipe(new Vector2(100f, 300f), new Vector2(100f, 200f));
        float dragged = cam.transform.position.z;
        Assert.True(dragged > 20f);
        Host.Run(0.5f);
        Assert.True(cam.transform.position.z > dragged);
        Host.Swipe(new Vector2(100f, 100f), new Vector2(100f, 700f));
        Host.Run(1f);
        Assert.Equal(0f, cam.transform.position.z);
        Host.Swipe(new Vector2(100f, 700f), new Vector2(100f, 100f));
        Host.Run(1f);
        Assert.Equal(50f, cam.transform.position.z);
        LevelsManager.mee.missionPopup.transform.localScale = Vector3.one;
        Host.Swipe(new Vector2(100f, 100f), new Vector2(100f, 700f));
        Assert.Equal(50f, cam.transform.position.z);

        Tap("playMissionBtn");
        Host.Run(0.4f);
        Assert.Equal("Game_Single_New", Application.loadedLevelName);
        // Reopening with the popup shown creates all ten buttons and the drag area again.
        Assert.True(OpenLevels().itemsCreated);
        Assert.True(GameObject.Find("Button10") && GameObject.Find("dragArea"));
        Tap("charSelection");
        Host.Run(0.4f);
        Assert.Equal("characterSelection", Application.loadedLevelName);
        Assert.False(PopupManager.mee.loadingAnim.activeSelf);
        OpenLevels();
        Tap("replay");
        // replay changes scene within the tap itself; the other buttons need time to run before
        // the new scene is loaded.
        Assert.Equal("selectYourGameMode", Application.loadedLevelName);
        OpenLevels();
        Tap("home");
        Host.Run(0.4f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void SliderLimitsFollowTheButtonsAndAMovedPressIsNoClick()
    {
        // With the popup hidden at load no buttons are created.
        Assert.False(OpenLevels(missionShown: false).itemsCreated);
        SliderControlHorizontal slider = OpenLevels(2);
        Vector2 area = Camera.main.WorldToScreenPoint(GameObject.Find("dragArea").transform.position);
        // With two buttons a far left swipe leaves the page at its start 5.5; with ten it stops at
        // -30, and a far right swipe returns it to 5.5.
        Host.Swipe(area, area - new Vector2(5000f, 0f));
        Assert.Equal(5.5f, slider.sliderpage.transform.position.x, 4);

        slider = OpenLevels();
        area = Camera.main.WorldToScreenPoint(GameObject.Find("dragArea").transform.position);
        Host.Swipe(area, area - new Vector2(5000f, 0f));
        Assert.Equal(-30f, slider.sliderpage.transform.position.x, 4);
        Host.Swipe(area, area + new Vector2(5000f, 0f));
        Assert.Equal(5.5f, slider.sliderpage.transform.position.x, 4);
        // A short 10-pixel drag and release settles the page between 4 and 5.3 within a second.
        Host.Press(area);
        Host.Frame();
        Host.Move(area - new Vector2(10f, 0f));
        Host.Release();
        Host.Run(1f);
        Assert.InRange(slider.sliderpage.transform.position.x, 4f, 5.3f);

        GUITexture button = slider.itemArray[1].GetComponent<GUITexture>();
        Vector3 p = button.transform.position;
        // Stretches Button2 to a 1000 by 100 pixel rect centred on the drag point, so press and
        // release both land on it. A 6-pixel move during the press cancels the click, while a
        // plain tap runs it.
        button.pixelInset = new Rect(area.x - p.x * Screen.width - 500f, area.y - p.y * Screen.height - 50f, 1000f, 100f);
        Host.Swipe(area, area + new Vector2(-6f, 0f));
        Assert.DoesNotContain("do work of Button2", Host.Logs);
        Host.Tap(area);
        Assert.Contains("do work of Button2", Host.Logs);

        slider = OpenLevels(hideScroller: true);
        // HideFBScroller sets the static forced-hide flag, which stops button creation and removes
        // the drag area.
        Assert.True(SliderControlHorizontal.IsForcedHide);
        Assert.False(slider.itemsCreated);
        Assert.False(GameObject.Find("dragArea"));
    }
}
