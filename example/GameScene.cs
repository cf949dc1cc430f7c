/*
 * Gives the host a builder for the "Game" scene and a maker for the "Player1" prefab, which
 * Program registers before loading that scene. Build makes the named objects the game scripts look
 * up, then the HUD, the track and the camera, and last five obstacles on the lanes. Racer lays out
 * a body with an "AJ" model child, Child parents a new object at a local position, and every track
 * piece comes from Theme, whose child order other code reads by index.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part for the game scene: builds the objects the "Game" scene holds, named and
/// tagged as the scripts look them up, and the "Player1" prefab the track loads. Art is blank.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Depth of one track piece along z: the "next" point sits at this z and the ground spans 0 to
    /// this length, so a piece at z -20 hands on at z 80.
    /// </summary>
    public const float ThemeLength = 100f;

    public static void Register()
    {
        Host.Prefab("Player1", MakePlayer);
        Host.Scene("Game", Build);
    }

    /// <summary>A racer: a body whose first child, "AJ", is the model that moves between lanes.</summary>
    public static T Racer<T>(string name, Vector3 position) where T : BasePlayerForMulti
    {
        GameObject player = new GameObject(name);
        player.transform.position = position;
        player.AddComponent<Rigidbody>().mass = 40f;
        player.AddComponent<AudioSource>();
        GameObject aj = Child("AJ", player.transform, Vector3.zero);
        BoxCollider box = aj.AddComponent<BoxCollider>();
        box.size = new Vector3(2f, 2f, 2f);
        box.center = new Vector3(0f, 0.5f, 0f);
        // The fields below are set after AddComponent; PlyerMStright reads myplayer and anim only
        // from Start onward, which Unity runs after this method returns.
        T racer = player.AddComponent<T>();
        racer.myplayer = aj;
        racer.anim = aj.AddComponent<Animator>();
        racer.myttpic = Child("ttpic", player.transform, Vector3.zero);
        return racer;
    }

    static GameObject MakePlayer()
    {
        PlyerMStright runner = Racer<PlyerMStright>("Player1", Vector3.zero);
        // Lane x positions, indexed by currentIndex; Start begins at index 1, x 0, and the
        // obstacles in Build sit on these same x values.
        runner.myPlayerPos = new float[] { -10f, 0f, 10f };
        runner.playerArrow = Child("playerArrow", runner.transform, Vector3.zero);
        runner.boosterRocket = Child("boosterRocket", runner.transform, Vector3.zero);
        runner.gameObject.AddComponent<Opponent>().enabled = false;
        return runner.gameObject;
    }

    public static GameObject Child(string name, Transform parent, Vector3 localPosition)
    {
        GameObject g = new GameObject(name);
        // Parent first, then local position, so localPosition is measured from the parent;
        // assigning the parent alone keeps the world position.
        g.transform.parent = parent;
        g.transform.localPosition = localPosition;
        return g;
    }

    static GUITexture Picture(string name, float width, float height)
    {
        GUITexture picture = new GameObject(name).AddComponent<GUITexture>();
        picture.pixelInset = new Rect(0f, 0f, width, height);
        return picture;
    }

    public static void Build()
    {
        new GameObject("AdManager").AddComponent<AdManager>();
        Picture("miniMapBorder", 20f, 200f);
        Picture("miniMapPlayer", 20f, 20f);
        new GameObject("PlayerPos2");
        new GameObject("PlayerStartPos").transform.position = new Vector3(0f, 1f, 0f);
        new GameObject("Directional light").AddComponent<Light>();

        missionsScript missions = new GameObject("missions").AddComponent<missionsScript>();
        missions.powerUps_NoMissions = new GameObject[] { new GameObject("Magnet"), new GameObject("Booster"), new GameObject("Shield") };
        missions.wordTxt = missions.gameObject.AddComponent<TextMesh>();

        BuildHud();
        BuildTrack();
        BuildCamera();

        // Pairs of (x, z): i = 0 gives Obstacle0 at (10, 1, 300) and i = 2 gives Obstacle1 at
        // (-10, 1, 520), five in all, each tagged "Obstacle", which makes PlyerMStright fall
        // unless a booster is on.
        float[] obstacles = { 10f, 300f, -10f, 520f, 0f, 760f, 10f, 1000f, -10f, 1240f };
        for (int i = 0; i < obstacles.Length; i += 2)
        {
            GameObject obstacle = Host.Box("Obstacle" + i / 2, new Vector3(obstacles[i], 1f, obstacles[i + 1]), new Vector3(8f, 2f, 2f), "Obstacle", true);
            obstacle.AddComponent<Obstacle>();
        }
    }

    static void BuildHud()
    {
        Gui_PlayArea hud = new GameObject("Gui_PlayArea").AddComponent<Gui_PlayArea>();
        hud.distanceTxt = new GameObject("distanceTxt").AddComponent<Text>();
        hud.GameBgSound = new AudioClip("game music");
        GameObject uiCamera = new GameObject("UICamera");
        // The UI camera sits far above the track at y 500; Gui_PlayArea casts its ray from here
        // and pauses only when it hits the object named "pause".
        uiCamera.transform.position = new Vector3(0f, 500f, -10f);
        hud.UICamera = uiCamera.AddComponent<Camera>();
        Host.Box("pause", new Vector3(4f, 503f, 0f), Vector3.one);
        GameObject panel = new GameObject("pauseScreen");
        pauseScreen screen = panel.AddComponent<pauseScreen>();
        Host.Box("closebutton", new Vector3(-2f, 500f, 0f), Vector3.one).transform.parent = panel.transform;
        Host.Box("reset", new Vector3(0f, 500f, 0f), Vector3.one).transform.parent = panel.transform;
        Host.Box("home", new Vector3(2f, 500f, 0f), Vector3.one).transform.parent = panel.transform;
        // Deactivated after its buttons are parented, so they stay hidden with it until the pause
        // hit activates the panel.
        panel.SetActive(false);
        hud.pausePanel = panel;
    }

    static void BuildTrack()
    {
        LoopTrackCs track = new GameObject("LoopTrack").AddComponent<LoopTrackCs>();
        track.waterDrops = new GameObject("waterDrops").AddComponent<ParticleEmitter>();
        track.ShieldEffect = new GameObject("ShieldEffect");
        track.loadImage = new GameObject("loadImage").AddComponent<Image>();
        track.testCoin = new GameObject[0];
        track.RestrictTracks = new GameObject[0];
        track.TrackGroup2 = new GameObject[] { new GameObject("TrackGroup2a"), new GameObject("TrackGroup2b") };
        // Each slot of the array LoopTrackCs creates gets a fresh entry; the length comes from
        // that class.
        for (int i = 0; i < track.AllTracksDataList.Length; i++) track.AllTracksDataList[i] = new LoopTrackCs.AllTracksList();

        GameObject start = Theme("startThemes", new Vector3(0f, 0f, -20f));
        // Only the start piece is active, since Theme leaves every piece inactive; NextTrackPos is
        // its "next" child, at world z 80.
        start.SetActive(true);
        track.allStartThemes = start;
        track.NextTrackPos = start.transform.GetChild(0);
        track.track1 = Themes("track1");
        track.track2 = Themes("track2");
    }

    static LoopTrackCs.Tracks Themes(string name)
    {
        LoopTrackCs.Tracks tracks = new LoopTrackCs.Tracks();
        // 19 pieces per set, all at the origin and inactive; Program.Report searches the same 19
        // names.
        tracks.themes = new GameObject[19];
        tracks.boosterPlaces = new Transform[19];
        for (int i = 0; i < tracks.themes.Length; i++)
        {
            tracks.themes[i] = Theme(name + "-theme" + i, Vector3.zero);
            // Child 2 is "boosterPlace" only because Theme creates "next", "ground" and
            // "boosterPlace" in that order.
            tracks.boosterPlaces[i] = tracks.themes[i].transform.GetChild(2);
        }
        return tracks;
    }

    /// <summary>A piece of track: its first child is where the next piece attaches; then its
    /// ground, tagged "Ground", and a booster place.</summary>
    static GameObject Theme(string name, Vector3 position)
    {
        GameObject theme = new GameObject(name);
        theme.transform.position = position;
        Child("next", theme.transform, new Vector3(0f, 0f, ThemeLength));
        GameObject ground = Host.Box("ground", Vector3.zero, new Vector3(30f, 1f, ThemeLength), "Ground");
        ground.transform.parent = theme.transform;
        // Centred at half the length and half a unit down, so the ground's top is at y 0 and it
        // covers local z 0 to 100 for the runner's downward ray.
        ground.transform.localPosition = new Vector3(0f, -0.5f, ThemeLength / 2f);
        Child("boosterPlace", theme.transform, new Vector3(0f, 1f, ThemeLength / 2f));
        // Deactivated last, after all children exist; the caller activates the pieces it uses.
        theme.SetActive(false);
        return theme;
    }

    static void BuildCamera()
    {
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0f, 5f, -15f);
        cam.AddComponent<Camera>();
        SmoothFollowCs follow = cam.AddComponent<SmoothFollowCs>();
        follow.dropsEffect = new GameObject("dropsEffect");
        follow.dropsEffect.AddComponent<ParticleSystem>();
        follow.EndCamPos = new GameObject("EndCamPos");
    }
}
