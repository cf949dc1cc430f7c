/*
 * Spawns the selected character prefab at start, then keeps placing track segments ahead of it.
 * Each frame, once the player's z plus 60 passes the z of NextTrackPos, TrackChanger activates the
 * next theme object at that anchor, and that theme's first child becomes the new anchor. Calls
 * alternate between the track1 and track2 theme arrays. In single player the theme indices come
 * from one of several preset sequences, and the track2 half may also hang a power-up on a booster
 * spot. The class also sizes and moves the minimap from screen width and distance travelled, and
 * runs the letter-collecting word mission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using ex2D.Analytics;
using Facebook.Unity;

using UnityEngine.UI;

public class LoopTrackCs : MonoBehaviour
{
    public Text MyText;

    public Text MyText2;
    /// <summary>
    /// Static, so it outlives the scene; Start sets it to false, and both branches that read it put
    /// the player at the same start point.
    /// </summary>
    public static bool isStart = true;
    public Transform Player;
    public Transform PlayerChild;
    public static LoopTrackCs looptrackCs;
    public ParticleEmitter waterDrops;
    public GameObject allStartThemes;

    float boosterplacedpos;
    public GameObject Archii;
    public Transform playerPos2;
    public Transform playerStartPos;

    public static GameObject playerObj;
    public int characterSpeed = 45;

    public static Transform Aj;

    /// <summary>
    /// Distance that maps to the full height of the minimap border; set to 840 in Start.
    /// </summary>
    public static int destination;
    public GUITexture miniMapBorder;

    public GUITexture miniMapPlayer;
    public Light directionLight;

    public static Transform MyHeroTransform;
    /// <summary>
    /// Anchor where the next theme segment is placed; restOfThemes replaces it with child 0 of each
    /// segment it places.
    /// </summary>
    public Transform NextTrackPos;

    /// <summary>
    /// Subtracted from the player's z in Update; with buildDistance 100, a segment is placed once
    /// player z + 60 exceeds the anchor's z.
    /// </summary>
    float limitToCreatTrack = 40f;
    float tempLength = 247f;
    bool check1 = true;

    void Awake()
    {
        // The mute flag is stored as a string, and bool.Parse throws on anything other than "true"
        // or "false" (case-insensitive).
        mute.mute1 = bool.Parse(PlayerPrefs.GetString(GameEnums.isMuted, "false"));
        // Static handle to the live instance, set in Awake so it exists before any Start runs.
        looptrackCs = this;
    }

    // Use this for initialization
    void Start() {

        destination = 840;
        miniMapBorder = GameObject.Find("miniMapBorder").GetComponent<GUITexture>();
        buttoncalculations(
                            miniMapBorder.pixelInset.width,
                            miniMapBorder.pixelInset.height,
                            480, 1280
                           );
        // The border gets an extra 8% of the screen width in height, on top of the scaled size.
        miniMapBorder.pixelInset = new Rect(0, 0, Screen.width / ydashval, (Screen.width / zval + Screen.width * .08f));
        miniMapPlayer = GameObject.Find("miniMapPlayer").GetComponent<GUITexture>();
        buttoncalculations(
                            miniMapPlayer.pixelInset.width,
                            miniMapPlayer.pixelInset.height,
                            480, 1280
                           );
        miniMapPlayer.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        printMy.printMyResult("this is LoopTrack");
        playerPos2 = GameObject.Find("PlayerPos2").transform;
        playerStartPos = GameObject.Find("PlayerStartPos").transform;
        // Three lane offsets: 10, 0 and -10.
        coinPos = new int[3] { 10, 0, -10 };

        //Load Player
        ChartoLoad = characterSelTween.charSelected;
        // Falls back to the "Player1" resource when no character name has been stored.
        if (ChartoLoad == null || ChartoLoad == string.Empty)
        {
            ChartoLoad = "Player1";
            printMy.printMyResult("mirono ChartoLoad is null " + ChartoLoad);
        }

        if (MenuPage.isSinglePlayer)
        {
            playerObj = Instantiate(Resources.Load(ChartoLoad)) as GameObject;
            // The same prefab carries both a player controller and an Opponent component; only the
            // controller is left on.
            playerObj.GetComponent<PlyerMStright>().enabled = true;
            playerObj.GetComponent<Opponent>().enabled = false;

            if (isStart)
            {
                playerObj.transform.position = playerStartPos.position;
            }
            else
            {
                playerObj.transform.position = playerStartPos.position;
            }
        }

        Player = playerObj.transform;
        Player.gameObject.name = "Player";
        // The shield is parented under the object named "AJ", so that object must exist in the
        // scene.
        Aj = GameObject.Find("AJ").transform;
        printMy.printMyResult("Player" + Aj);
        PlayerChild = Player.GetChild(0);

        //Shield
        ShieldEffect.transform.parent = Aj.transform;
        // The shield sits 0.7 units up at 1.5× scale and starts hidden.
        ShieldEffect.transform.localPosition = new Vector3(0, 0.7f, 0);
        ShieldEffect.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        ShieldEffect.SetActive(false);
        bool3 = true;

        if (!PlayerPrefs.HasKey(GameEnums.IsAppStart))
        {
            PlayerPrefs.SetString(GameEnums.IsAppStart, "true");
        }

        isStart = false;

        if (PlayerPrefs.GetString(GameEnums.IsAppStart) == "true")
        {
            PlayerPrefs.SetString(GameEnums.IsAppStart, "false");
        }

        // Range with ints excludes the upper bound, so this gives 3 or 4.
        RandomTrackChangeCount = UnityEngine.Random.Range(3, 5);

        // Picks sequence index 0 to 5, because the upper bound is exclusive.
        AllTracksRandomNum = UnityEngine.Random.Range(0, 6);

        // All seven list entries must be non-null, or these assignments throw.
        AllTracksDataList[0].TrackData = Themearry0;
        AllTracksDataList[1].TrackData = Themearry1;
        AllTracksDataList[2].TrackData = Themearry2;
        AllTracksDataList[3].TrackData = Themearry3;
        AllTracksDataList[4].TrackData = Themearry4;
        AllTracksDataList[5].TrackData = Themearry5;
        AllTracksDataList[6].TrackData = Themearry6;
        // sequenceStep is 0 here, so the first theme is Themearry1's first entry, 2.
        randomTheme = Themearry1[sequenceStep];
        startNext = true;
        checkTheneNumber++;
        directionLight = GameObject.Find("Directional light").GetComponent<Light>();
        AdManager.instance.RunActions(AdManager.PageType.InGame,1,0);
        // Animates loadImage's fill from 1 down to 0 over half a second through RotateAmount.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, 
            "time", 0.5f, "easetype", iTween.EaseType.linear,
            "onupdate", "RotateAmount"
        ));
    }

    void RotateAmount(float currentVal)
    {
        loadImage.fillAmount = currentVal;
    }

    /// <summary>
    /// Draws until the value is not in usedValues; if every value in [num1, num2) is listed, the
    /// loop never ends.
    /// </summary>
    int RandNoRepeat(int num1, int num2)
    {
        int value = UnityEngine.Random.Range(num1, num2);
        while (usedValues.Contains(value))
        {
            value = UnityEngine.Random.Range(num1, num2);
        }
        return value;
    }

    #region class
    /// <summary>
    /// themes and boosterPlaces are both indexed by randomTheme, so entry N of each belongs to the
    /// same theme.
    /// </summary>
    [System.Serializable]
    public class Tracks
    {
        public GameObject[] themes;
        public Transform[] boosterPlaces;
        public GameObject[] AllcoinSets;
    }
    [System.Serializable]
    public class AllTracksList
    {
        public int[] TrackData;
    }

    #endregion class

    int AllTracksRandomNum;
    /// <summary>
    /// sequenceStep is the read position in the chosen theme sequence; TrackChanger advances it and
    /// wraps it to 0.
    /// </summary>
    int sequenceStep, tnum0 = 0, tnum1 = 1;
    /// <summary>
    /// track1Placed and track2Due make TrackChanger alternate between placing from track1 and from
    /// track2.
    /// </summary>
    private bool track1Placed;
    private bool track2Due;
    private bool bool3;

    private bool track3Bool;
    private bool track4Bool;
    public Tracks track1;
    public Tracks track2;
    public GameObject[] TrackGroup2 = new GameObject[2];
    public int[] coinPos;
    public GameObject[] coinSet;

    [HideInInspector]
    public string ChartoLoad = string.Empty;

    int RandomPlace, RandomTrackChangeCount, buildDistance = 100;
    float Speed = .5f;
    int TempIncNumb, TempIncNumb2;
    public float PlayerXpos;
    /// <summary>
    /// Static index into both themes arrays; restOfThemes reads it, and Testpath can override it.
    /// </summary>
    public static int randomTheme;
    public int MaxRandomRange = 10;
    /// <summary>
    /// totalTracks bounds randomTheme: ManagePowerUps skips indices above 16, and TrackChanger only
    /// increments below 17.
    /// </summary>
    int previousTheme = 7, checkTheneNumber,
     totalTracks = 17;

    int[] trackOrder = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
    List<int> usedValues = new List<int>();

    #region trackData
    /// <summary>
    /// Entries are 1 to 9; TrackChanger turns entry v into theme index 2v-2 and then 2v-1.
    /// </summary>
    int[] Themearry0 = new int[21] { 1, 2, 3, 4, 2, 5, 1, 6, 3, 7, 5, 8, 4, 9, 8, 7, 2, 5, 6, 4, 7 };

    int[] Themearry1 = new int[21] { 2, 1, 3, 7, 5, 4, 1, 6, 5, 4, 7, 1, 8, 9, 2, 3, 7, 6, 5, 2, 4 };

    int[] Themearry2 = new int[20] { 3, 1, 2, 4, 5, 1, 6, 4, 5, 7, 8, 9, 2, 3, 2, 2, 5, 5, 6, 6 };

    int[] Themearry3 = new int[25] { 1, 3, 3, 2, 2, 4, 5, 7, 7, 1, 5, 5, 2, 6, 4, 3, 7, 7, 5, 8, 9, 7, 8, 5, 4 };

    int[] Themearry4 = new int[20] { 5, 4, 7, 3, 2, 2, 5, 4, 6, 3, 7, 5, 5, 9, 8, 6, 1, 3, 5, 7 };

    int[] Themearry5 = new int[18] { 7, 6, 5, 4, 3, 2, 1, 8, 9, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    int[] Themearry6 = new int[18] { 7, 6, 5, 4, 3, 2, 1, 8, 9, 1, 2, 3, 4, 5, 6, 7, 8, 9 };

    #endregion track Data

    public AllTracksList[] AllTracksDataList = new AllTracksList[7];
    public int Testpath = -1;
    public static int ComingTimes;

    public float PlayerVelocity;
    public GameObject ShieldEffect;
    GameObject StoredTrack, StoredTrackB;
    public GameObject[] testCoin;

    bool canDecrease;
    public bool test1;
    public int starsToGive;
    public MeshRenderer[] SafeThemeRoads;
    public GameObject[] SafeThemeCoins;

    public float playerGoingSpeed;
    int powerupDelayCount = 2;
    public AudioSource[] CoinSoundPlayer;
    public UnityEngine.UI.Image loadImage;
    int timesMissionObjsShowing = 0;
    int collectObjsCountForStars = 0;

    public GameObject[] RestrictTracks;
    float playerMiniMapPosition;
    float opponentMiniMapPosition;

    // Update is called once per frame
    void Update ()
    {
        // The player's z minus 40, used as the look-ahead point for placing track.
        PlayerXpos = (Player.transform.position.z) - limitToCreatTrack;
        // At most one segment per frame. Example: with the anchor at z 300, a player at z 241
        // gives 201 + 100 = 301, so a segment is placed.
        if (PlayerXpos + buildDistance > NextTrackPos.position.z) TrackChanger();
        // Multiplying by the border height here and dividing by it on the next line cancels out.
        // The marker's viewport y is distanceTraveled / 840, so 420 travelled puts it at 0.5.
        playerMiniMapPosition = SmoothFollowCs.distanceTraveled * miniMapBorder.pixelInset.height / destination;
        miniMapPlayer.transform.position = new Vector3(.01f, playerMiniMapPosition / miniMapBorder.pixelInset.height, 0f);
        if (!MenuPage.isSinglePlayer)
        {
            if (PlyerMStright.playerStraight)
            {
                PlyerMStright.playerStraight.playerArrow.SetActive(true);
            }
        }
    }

    private void ManagePowerUps()
    {
        // Indices above 16 have no booster spot to use.
        if (randomTheme > totalTracks - 1)
        {
            return;
        }

        // Values 0 to 4; a 0 or 1 returns, so three calls in five go on.
        int choiceChance = UnityEngine.Random.Range(0, 5);
        if (choiceChance <= 1)
            return;

        if (!missionsScript.missionsEnabled)
        {
            // Without missions, a power-up is placed on every second call that gets past the
            // chance check.
            powerupDelayCount--;

            if (powerupDelayCount <= 0)
            {
                int powerUp = UnityEngine.Random.Range(0, missionsScript.mee.powerUps_NoMissions.Length);
                // Power-up 0 is redrawn from 1 onward when this segment's booster parent is one of
                // RestrictTracks.
                if (powerUp == 0)
                {
                    for (int i = 0; i < RestrictTracks.Length; i++)
                    {
                        if (RestrictTracks[i] == track2.boosterPlaces[randomTheme].transform.parent.gameObject)
                        {
                            powerUp = UnityEngine.Random.Range(1, missionsScript.mee.powerUps_NoMissions.Length);
                        }
                    }

                }
                Debug.LogError("enableBooster  " + track2.boosterPlaces[randomTheme].transform.parent.parent + " :: " + track2.boosterPlaces[randomTheme].transform.parent);
                // Reparents the chosen power-up onto the booster spot of the theme just placed
                // from track2, centred on it.
                missionsScript.mee.powerUps_NoMissions[powerUp].transform.parent = track2.boosterPlaces[randomTheme].transform;
                missionsScript.mee.powerUps_NoMissions[powerUp].transform.localPosition = Vector3.zero;
                powerupDelayCount = 2;
            }
            return;
        }

        powerupDelayCount--;

        // Missions 10 to 30 go on every second eligible call, missions above 30 every fourth, and
        // lower missions every call.
        if (missionsScript.missionNumber >= 10 && missionsScript.missionNumber <= 30)
        {
            print("powerupDelayCount" + powerupDelayCount);
            if (powerupDelayCount == 0)
            {
                powerupDelayCount = 2;
            }
            else
            {
                return;
            }
        }
        else if (missionsScript.missionNumber > 30)
        {
            if (powerupDelayCount == 0)
            {
                powerupDelayCount = 4;
            }
            else
            {
                return;
            }
        }
        else
        {
            powerupDelayCount = 2;
        }
        print("powerupDelayCount... ToCheck" + powerupDelayCount);
        // Indexes with missionNumber - 1, so it needs missionNumber of at least 1.
        print("currentMission is " + missionsScript.powerUpIndexes[missionsScript.missionNumber - 1]);

        printMy.printMyResult("______ collectObjsCountForStars " + collectObjsCountForStars);
        starsCalculations();
    }

    /// <summary>
    /// Counts how often mission objects have been offered and grades against
    /// collectObjsCountForStars. Up to that count gives 3 stars, more than count + 3 gives 1, and
    /// anything between gives 2. Example: with a count of 0, showings 1 to 3 give 2 stars and the
    /// 4th gives 1.
    /// </summary>
    void starsCalculations()
    {
        timesMissionObjsShowing++;
        print("timesMissionObjsShowing " + timesMissionObjsShowing+" collectObjsCountForStars "+collectObjsCountForStars);
        if (timesMissionObjsShowing <= collectObjsCountForStars)
        {
            starsToGive = 3;
        }
        else if (timesMissionObjsShowing > collectObjsCountForStars + 3)
        {
            starsToGive = 1;
        }
        else
        {
            starsToGive = 2;
        }

    }

    float xval;
    float xdashval;
    float ydashval;
    float zval;

    void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }

    void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }

    void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }

    void zfun()
    {
        zval = xval * ydashval;
    }

    /// <summary>
    /// Run in this order, because each step reads the field the previous one set.
    /// </summary>
    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }

    /// <summary>
    /// Needs lastTheme to have been set by restOfThemes. It hides that segment and shows theme 18
    /// at its local position instead, so themes must have at least 19 entries.
    /// </summary>
    public void DeactivePrevTheme()
    {
        Debug.Log("-------------- last theme" + lastTheme);
        lastTheme.SetActive(false);
        track1.themes[18].SetActive(true);
        track1.themes[18].transform.localPosition = lastTheme.transform.localPosition;
    }

    GameObject lastTheme;
    int rcount = 0;

    /// <summary>
    /// Activates themes[randomTheme] at the current anchor and makes that segment's first child the
    /// next anchor. So every theme's child 0 must mark where the following segment begins.
    /// </summary>
    void restOfThemes(GameObject[] themes)
    {
        printMy.printMyResult(lastTheme + "change theme to" + randomTheme);

        // Testpath of 0 or more forces that theme; because randomTheme is static, the forced value
        // persists.
        if (Testpath >= 0)
        {
            randomTheme = Testpath;
        }
        print(themes[randomTheme].transform.parent + "  Activate randomTheme " + randomTheme + "  now In " + themes[randomTheme].name);
        themes[randomTheme].SetActive(true);
        themes[randomTheme].transform.position = NextTrackPos.position;
        NextTrackPos = themes[randomTheme].transform.GetChild(0);

        lastTheme = themes[randomTheme];

        Debug.Log(testCoin.Length + " testcoins");

    }

    void DisableAlltrcks()
    {
    }


    /// <summary>
    /// Alternates between track1 and track2 on successive calls through track1Placed and
    /// track2Due.
    /// </summary>
    public void TrackChanger()
    {
        if (!track1Placed)
        {
            track1Placed = true;
            track2Due = true;

            // Each track1 placement adds 2.5 to velocity until it reaches 80, and speeds up the
            // animation by 0.005.
            if (PlyerMStright.playerStraight && MenuPage.isSinglePlayer && PlyerMStright.playerStraight.PlayerVelocity < 80)
            {
                PlyerMStright.playerStraight.PlayerVelocity += 2.5f;
                playerGoingSpeed = PlyerMStright.playerStraight.PlayerVelocity;
                PlyerMStright.playerStraight.anim.speed += .005f;
            }

            TempIncNumb++;

            if (MenuPage.isSinglePlayer)
            {
                printMy.printMyResult("Its SinglePlayer");
                if (!isSpecialTheme)
                {
                    printMy.printMyResult("Kran theme BEFORE Randomize " + randomTheme);
                    if (ComingTimes % 2 == 0)
                    {

                        // Wraps to the start of the chosen sequence once every entry has been
                        // used.
                        if (sequenceStep >= AllTracksDataList[AllTracksRandomNum].TrackData.Length)
                        {
                            sequenceStep = 0;
                        }

                        printMy.printMyResult("Kran while RANDOMISING " + randomTheme);

                        if (randomTheme == previousTheme) randomTheme++;
                        else if (randomTheme > totalTracks - 1) randomTheme -= 2;
                        previousTheme = randomTheme;

                        randomTheme = AllTracksDataList[AllTracksRandomNum].TrackData[sequenceStep] * 2 - 2;
                        Debug.Log(AllTracksDataList[AllTracksRandomNum].TrackData[sequenceStep] + "A numm " + randomTheme + " :: " + sequenceStep);
                    }
                    else
                    {
                        print(sequenceStep + " B dont RANDOM IT is " + randomTheme);
                        // Coming from 2v-2 (at most 16), this always increments, giving 2v-1;
                        // sequenceStep then moves on.
                        if (randomTheme < totalTracks)
                            randomTheme++;
                        else randomTheme -= 4;
                          Debug.Log(AllTracksDataList[AllTracksRandomNum].TrackData[sequenceStep] + " AH numm " + randomTheme);
                        sequenceStep++;
                    }
                }

                printMy.printMyResult("Kran theme AFTER Randomize " + randomTheme);
            }
            else
            {
                printMy.printMyResult("It is MultiPlayer dont randomize themes");
            }

            // Past z 2040 (2000 after the 40 offset), MaxRandomRange is raised to 18 if it is
            // below 17.
            if (PlayerXpos > 2000)
            {
                printMy.printMyResult("-------- NOw increase MaxTracks" + SmoothFollowCs.distanceTraveled);
                if (MaxRandomRange < totalTracks)
                {
                    MaxRandomRange = 18;
                }
            }
     
            printMy.printMyResult(randomTheme + "randomTheme....After");
            restOfThemes(track1.themes);
            StoredTrack = track1.themes[randomTheme];
            rcount++;
            TempIncNumb = 0;
        }
        else if (track2Due)
        {
            printMy.printMyResult("TrackGroup2[tnum0] Rotation After" + TrackGroup2[tnum1].transform.rotation);
            track2Due = false;
            track1Placed = false;
            TempIncNumb2++;

            TempIncNumb2 = 0;

            if (MenuPage.isSinglePlayer)
            {
                ManagePowerUps();
            }


            // ComingTimes changes only here, so its parity flips once per track1/track2 pair.
            ComingTimes++;

            restOfThemes(track2.themes);

            // rcount was already incremented by the track1 half, so this holds from the first pair
            // on.
            if (rcount >= 1)
            {
                StoredTrackB = track2.themes[randomTheme];
            }
            rcount++;

            // The opening scenery is hidden once the first track2 segment is in place.
            if (allStartThemes)
            {
                allStartThemes.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Coroutine that deactivates the given track two seconds after it starts.
    /// </summary>
    IEnumerator DisableTrack(GameObject track)
    {
        yield return new WaitForSeconds(2);

        track.SetActive(false);
    }

    private int MinRandomRange;
    public bool isSpecialTheme = false;

    bool startNext;

    int mTrack = 0;
    public void NewCheck()
    {
    }
    #region level mission

    public int totlaitems;
    public string word;
    public int num;
    public char letter;
    public char A;
    string str = string.Empty;
    GameObject letterToShow;
    public GameObject[] alphabets;
    public int i;
    public int j = 0;
    public string st;

    public int LetterCount;
    public SpriteRenderer dummyLetter;
    Collider dumCollider;

    #endregion level mission

    #region Timer Word

    void CheckNumbers()
    {
        // Does nothing once no letters remain.
        if (totlaitems > 0)
        {
            j++;
            totlaitems--;

            // j is advanced first, so word[j - 1] is the letter just collected and word[j] the
            // next one; the letter prefab index is the character code minus 65, so words must be
            // uppercase A to Z.
            str += word[j - 1];
            StartCoroutine(destroyLetter());
            if (totlaitems != 0)
            {
                print("word to create" + (word[j] - 65));
                letterToShow = Instantiate(alphabets[word[j] - 65], Vector3.one, Quaternion.identity) as GameObject;
            }

            // Finishing a word resets the collected text and index, counts the word, and asks the
            // mission script for the next mission.
            if (totlaitems <= 0)
            {
                str = string.Empty;
                print("mission over");
                print("start new  mission");
                LetterCount++;
                j = 0;

                missionsScript.mee.nextMission();
            }
        }
    }

    #region destroyletter

    /// <summary>
    /// Animates a collected letter into the word display with a reusable dummy sprite. The dummy
    /// takes the letter's sprite and place and rides the camera while moving and shrinking for 2 s.
    /// The word text updates after 0.5 s, and 2 s later the dummy is reset to 2.5 scale at (1, 1,
    /// 1) with no parent.
    /// </summary>
    private IEnumerator destroyLetter()
    {
        print("letterToShow " + letterToShow);
        dummyLetter.sprite = letterToShow.GetComponent<SpriteRenderer>().sprite;
        dummyLetter.transform.position = letterToShow.transform.position;
        Destroy(letterToShow);
        dummyLetter.transform.parent = Camera.main.transform;
        // letterToShow can still be read here because Destroy only takes effect at the end of the
        // frame.
        iTween.MoveTo(dummyLetter.gameObject, iTween.Hash
           ("x", 3.5f, "y", letterToShow.transform.localPosition.y + 9, "time", 2, "isLocal", true));


        iTween.ScaleTo(dummyLetter.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 2));
        yield return new WaitForSeconds(0.5f);
        missionsScript.mee.wordTxt.text = str;
        yield return new WaitForSeconds(2f);

        iTween.ScaleTo(dummyLetter.gameObject, iTween.Hash("x", 2.5f, "y", 2.5f, "z", 2.5f, "time", 0));
        dummyLetter.transform.position = Vector3.one;
        dummyLetter.transform.parent = null;
    }
    #endregion destroyletter
    #endregion
}
