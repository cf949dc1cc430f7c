/*
 * Drives the menu's social features through the Facebook SDK. Awake resets the shared static lists
 * and starts FB.Init. Once the player is logged in, either at init or after the login button's
 * callback, it raises LoggedInEvent, queries the player's name and friend lists, and fetches
 * pending app requests. The friend data kept by MeCallback becomes scrollable friend tiles the
 * first time OpenPopup runs, while RequestsCallback parses app requests that ShowRequests lays out
 * in a two-tab popup. Popups open and close by raising static events that Scroll components
 * handle, and the single persistent instance is reached through Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public const string GAME_URL = "https://play.google.com/store/apps/details?id=com.example.runrun3d2&referrer=fbpost";
    public const string GAME_NAME = "Run Run 3D 2";
    public const string GAME_CAPTION = "Play the Best running game";
    public const string GAME_ICON_URL = "http://goo.gl/3B3Agd";

    #region Delegates
    /// <summary>
    /// Receives the texture that LoadPictureEnumerator downloads.
    /// </summary>
    private delegate void LoadPictureCallback(Texture texture);
    public delegate void LoggedIn(bool loggedIn);
    public delegate void SelectFriend(bool isSelected);
    public delegate void Popup();

    /// <summary>
    /// Raised with true after a login, or at init when a session already exists, and with false
    /// right after logout.
    /// </summary>
    public static event LoggedIn LoggedInEvent;
    /// <summary>
    /// Raised by MakeListSelected (always with true) and by SelectDeselectFriends, after the latter
    /// clears the selected ID lists.
    /// </summary>
    public static event SelectFriend SelectFriendEvent;

    /// <summary>
    /// The friends-list Scroll handles PopupEvent and ClosePopupEvent; the request Scroll
    /// (IsRequestPopup set) handles RequestPopupEvent and CloseRequestPopupEvent.
    /// </summary>
    public static event Popup PopupEvent;
    public static event Popup RequestPopupEvent;

    public static event Popup ClosePopupEvent;
    public static event Popup CloseRequestPopupEvent;
    #endregion

    #region VariableDeclaration
    private bool haveUserPicture = false;
    /// <summary>
    /// Total content height that ScrollTournament clamps against; it is never assigned here, so it
    /// stays 0 unless set elsewhere.
    /// </summary>
    private float tournamentLength;
    /// <summary>
    /// Width in pixels of the right-hand strip that IsInTournamentArea counts as the tournament
    /// area.
    /// </summary>
    int tournamentWidth = 512;

    Vector2 scrollPosition = Vector2.zero;
    Vector2 mouseLastPos;
    bool mouseDragging;
    Vector2 buttonPos;

    //MainMenu structure
    private int mainMenuLevel = 0;

    /// <summary>
    /// Raw body of the last successful app-request query. While it is empty, NoOfRequests returns
    /// the plain list count without subtracting removed IDs.
    /// </summary>
    string recentFBRequestsResult = string.Empty;

    string popupMessage;
    float popupTime;
    float popupDuration;

    public static Dictionary<string, string> PlayerNames = new Dictionary<string, string>();

    /// <summary>
    /// Graph path for the player's id and first name, plus up to 30 friends and 30 invitable
    /// friends with 128x128 pictures. MeCallback reads first_name, friends.data and
    /// invitable_friends.data from the response.
    /// </summary>
    string meQueryString = "/v2.0/me?fields=id,first_name,friends.limit(30).fields(first_name,id,picture.width(128).height(128)),invitable_friends.limit(30).fields(first_name,id,picture.width(128).height(128),devices)";
    public static List<FriendsDetails> InvitableFriends;
    public static List<FriendsDetails> PlayingFriends;

    /// <summary>
    /// Raw Graph entries stored by MeCallback. OpenPopup treats null here as data not yet arrived.
    /// </summary>
    private static List<object> friends = null;
    private static List<object> invitableFriends = null;

    private static Dictionary<string, string> profile = null;
    private static List<object> scores = null;

    /// <summary>
    /// Textures keyed by user ID. GetProfilePic and ShowRequests read it, and a missing entry falls
    /// back to DummyTex or leaves the row's picture unchanged.
    /// </summary>
    public static Dictionary<string, Texture> friendImages = new Dictionary<string, Texture>();

    /// <summary>
    /// setDefaults creates these lists. OpenPopup and SelectDeselectFriends clear InvitionIds and
    /// AskLifeIds.
    /// </summary>
    public static List<string> InvitionIds;
    public static List<string> AskLifeIds;
    public static List<string> SendLifeIds;
    public static List<string> AcceptLifeIds;

    /// <summary>
    /// Tiles created by InstantiateFriendList: the first list holds those placed in ScrollAreas[0],
    /// the second those in ScrollAreas[1].
    /// </summary>
    private List<GetImage> invitationsBackup = new List<GetImage>();
    private List<GetImage> asklifeIdsBackup = new List<GetImage>();

    private Dictionary<string, string> formData = new Dictionary<string, string>();

    /// <summary>
    /// Request IDs that NoOfRequests and ShowRequests leave out.
    /// </summary>
    public static List<string> RemovedRequestIDS;


    /// <summary>
    /// Lazily creates requestsDetails so the count is 0 before any query. Once a query result
    /// exists, removed IDs are subtracted: for example, 5 requests with 2 of their IDs in
    /// RemovedRequestIDS give 3.
    /// </summary>
    public int NoOfRequests
    {
        get{
            if (requestsDetails == null)
            {
                requestsDetails = new List<RequestData>();
            }
            if (!string.IsNullOrEmpty(recentFBRequestsResult))
            {
                return RemoveIDsCount();
            }
            else
            {
                return requestsDetails.Count;
            }
        }
    }
    /// <summary>
    /// Counts the requests whose ID is not in RemovedRequestIDS. It relies on both lists being
    /// non-null, which setDefaults ensures.
    /// </summary>
    public int RemoveIDsCount()
    {
        int removeCount = 0;
        for (int i = 0; i < requestsDetails.Count; i++)
        {
            if (RemovedRequestIDS.Contains(requestsDetails[i].RequestID))
            {
                removeCount++;
            }
        }
        return requestsDetails.Count - removeCount;
    }

    public static List<string> SendRequestIds;
    public static List<string> AcceptRequestIds;

    public static List<string> AppFriendIds;

    /// <summary>
    /// Set once the friend tiles exist, so later OpenPopup calls only reset selections and re-raise
    /// PopupEvent instead of building tiles again.
    /// </summary>
    public static bool IsInstantiatedFriendsListPopup = false;
    public GameObject FriendsListPopup;
    /// <summary>
    /// Scroll's open handlers reset these to 0.
    /// </summary>
    public static int ActiveFriendsList = 0;
    public static int ActiveRequestsList = 0;
    /// <summary>
    /// Scroll sets this true when either popup opens and false when it closes.
    /// </summary>
    public static bool IsFBPopupOpened = false;

    public GameObject RequestListPopupPrefab;
    public GameObject FriendPrefab;
    public GameObject FriendRequestPrefab;
    public GameObject RequestPopup;

    public Texture DummyTex;
    /// <summary>
    /// Index 0 receives the invite tiles, followed by the playing friends; index 1 receives the
    /// playing friends only.
    /// </summary>
    public GameObject[] ScrollAreas;
    public String LifeObjectID;
    private enum LoadingState
    {
        WAITING_FOR_INIT,
        WAITING_FOR_INITIAL_PLAYER_DATA,
        DONE
    }
    /// <summary>
    /// checkIfUserDataReady moves this from WAITING_FOR_INITIAL_PLAYER_DATA to DONE; nothing here
    /// advances it from WAITING_FOR_INIT.
    /// </summary>
    private LoadingState loadingState = LoadingState.WAITING_FOR_INIT;
    private static MainMenu _instance;

    /// <summary>
    /// Finds an existing MainMenu in the scene. If there is none, it creates one on a new
    /// GameObject with a DontDestroy component. Unity's bool check also treats a destroyed instance
    /// as missing.
    /// </summary>
    public static MainMenu Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = GameObject.FindObjectOfType(typeof(MainMenu)) as MainMenu;
            }

            if (!_instance)
            {
                _instance = new GameObject().AddComponent<MainMenu>();
                _instance.gameObject.AddComponent<DontDestroy>();
            }
            return _instance;
        }
    }

    #endregion

    #region MonoEvents
    void Awake()
    {
        Util.Log("Awake");
        // The static lists must exist before FB.Init, because SetInit may call OnLoggedIn and its
        // callbacks write into them.
        setDefaults();
        DontDestroyOnLoad(gameObject);
        FBLoginButton.LoginEvent += LoginEventHandler;
        // SetInit runs when the SDK is ready. OnHideUnity runs when SDK dialogs hide or reveal the
        // game.
        FB.Init(SetInit, OnHideUnity);
    }

    /// <summary>
    /// Sets the defaults.
    /// </summary>
    private void setDefaults()
    {
        InvitableFriends = new List<FriendsDetails>();
        PlayingFriends = new List<FriendsDetails>();

        InvitionIds = new List<string>();
        AppFriendIds = new List<string>();
        AskLifeIds = new List<string>();
        SendLifeIds = new List<string>();
        AcceptLifeIds = new List<string>();

        requestsDetails = new List<RequestData>();

        SendRequestIds = new List<string>();
        AcceptRequestIds = new List<string>();
        RemovedRequestIDS = new List<string>();
    }

    void SetInit()
    {
        Util.Log("SetInit");
        enabled = true;
        // A session that survived from an earlier run starts the login flow without the button.
        if (FB.IsLoggedIn)
        {
            OnLoggedIn();
        }
    }

    /// <summary>
    /// The login button signs in, or signs out when already signed in.
    /// </summary>
    private void LoginEventHandler()
    {
        if (FB.IsLoggedIn)
        {
            FB.LogOut();
            if (LoggedInEvent != null)
            {
                LoggedInEvent(false);
            }
        }
        else
        {
            // LoginCallback ignores the result object and checks FB.IsLoggedIn, so a cancelled or
            // failed login does nothing.
            FB.LogInWithReadPermissions(new List<string>() { "public_profile", "user_friends" }, LoginCallback);
        }
    }

    private void LoginCallback(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            OnLoggedIn();
        }
    }

    /// <summary>
    /// Raises LoggedInEvent(true), then starts two independent Graph requests. Neither callback
    /// reads the other's data.
    /// </summary>
    private void OnLoggedIn()
    {
        if (LoggedInEvent != null)
        {
            LoggedInEvent(true);
        }
        FB.API(meQueryString, HttpMethod.GET, MeCallback);
        RefreshRequests();
    }

    /// <summary>
    /// Keeps the player's name and the friends and invitable friends lists that OpenPopup builds
    /// from.
    /// </summary>
    private void MeCallback(IGraphResult result)
    {
        // On error the friend lists keep their previous values, null at first, so OpenPopup keeps
        // waiting or returns.
        if (result.Error != null)
        {
            Util.Log(result.Error);
            return;
        }
        // Assumes the response holds all three fields, each with the shape cast here.
        GameStateManager.Username = (string)result.ResultDictionary["first_name"];
        friends = (List<object>)((Dictionary<string, object>)result.ResultDictionary["friends"])["data"];
        invitableFriends = (List<object>)((Dictionary<string, object>)result.ResultDictionary["invitable_friends"])["data"];
    }

    /// <summary>
    /// Raises the hide unity event.
    /// </summary>
    /// <param name="isGameShown">If set to <c>true</c> is game shown.</param>
    private void OnHideUnity(bool isGameShown)
    {
        Util.Log("OnHideUnity");
        // Time scale 0 freezes time-scaled motion while the SDK covers the game; 1 resumes it.
        if (!isGameShown)
        {
            Time.timeScale = 0.0f;
        }
        else
        {
            Time.timeScale = 1.0f;
        }
    }


    /// <summary>
    /// Updates the F B messages text.
    /// </summary>
    void updateFBMessagesText()
    {
        // Updates only the first FBMessageButton found; if none exists, nothing happens.
        FBMessageButton fbMessage = FindObjectOfType(typeof(FBMessageButton)) as FBMessageButton;
        if (fbMessage)
        {
            fbMessage.GotMessages();
        }
    }

    /// <summary>
    /// Gets the profile pic.
    /// </summary>
    /// <returns>The profile pic.</returns>
    /// <param name="userId">User identifier.</param>
    public Texture GetProfilePic(string userId)
    {
        Texture tex;
        // Unknown IDs get DummyTex instead of null, so callers can assign the result directly.
        if (friendImages.TryGetValue(userId, out tex))
        {
            return tex;
        }
        else
        {
            Debug.Log("No profile pic with specified Id " + userId);
            return DummyTex;
        }
    }

    /// <summary>
    /// Gets the name of the player.
    /// </summary>
    /// <returns>The player name.</returns>
    /// <param name="userId">User identifier.</param>
    public string GetPlayerName(string userId)
    {
        string name;
        if (PlayerNames.TryGetValue(userId, out name))
        {
            return name;
        }
        else
        {
            Debug.Log("No player name found with this UserId");
            // Unknown IDs get the fixed name "Player".
            return "Player";
        }
    }

    private void GetFriendImage(string senderID)
    {
    }

    private void MyPictureCallback(Texture texture)
    {
    }

    /// <summary>
    /// Expects a dictionary entry with a "score" key. Convert.ToInt32 accepts boxed numbers and
    /// numeric strings.
    /// </summary>
    private int getScoreFromEntry(object obj)
    {
        Dictionary<string, object> entry = (Dictionary<string, object>)obj;
        return Convert.ToInt32(entry["score"]);
    }


    private void checkIfUserDataReady()
    {
        Util.Log("checkIfUserDataReady");

        // Advances to DONE only when all three conditions hold; otherwise the state is unchanged.
        if (loadingState == LoadingState.WAITING_FOR_INITIAL_PLAYER_DATA &&
            haveUserPicture &&
            !string.IsNullOrEmpty(GameStateManager.Username))
        {
            Util.Log("user data ready");
            loadingState = LoadingState.DONE;
        }
    }


    void OnLevelWasLoaded(int level)
    {
    }

    void OnApplicationFocus(bool hasFocus)
    {
        Util.Log("hasFocus " + (hasFocus?"Y":"N"));
    }

    bool IsInTournamentArea(Vector2 p)
    {
        // For example, on a 1920-pixel-wide screen, only x above 1408 counts.
        return p.x > Screen.width - tournamentWidth;
    }

    #endregion

    #region Functions
    /// <summary>
    /// Scrolls the tournament.
    /// </summary>
    /// <param name="delta">Delta.</param>
    void ScrollTournament(float delta)
    {
        // Clamps the offset to the range 0 to tournamentLength minus the screen height. The lower
        // clamp runs last, so content shorter than the screen ends at 0. Example: length 1500,
        // height 1080, y 400 plus delta 100 gives 500, which is clamped to 420.
        scrollPosition.y += delta;

        if (scrollPosition.y > tournamentLength - Screen.height)
            scrollPosition.y = tournamentLength - Screen.height;

        if (scrollPosition.y < 0f)
            scrollPosition.y = 0f;
    }

    public void RefreshRequests()
    {
        // RequestsCallback parses the response.
        FB.API("/me/apprequests", HttpMethod.GET, RequestsCallback);
    }

    private void RequestsCallback(IGraphResult result)
    {
        if (result.Error != null)
        {
            Util.Log(result.Error);
            return;
        }
        // Stored before parsing, so NoOfRequests starts subtracting removed IDs.
        recentFBRequestsResult = result.RawResult;
        // Replaced rather than appended, so each refresh holds only the requests in the latest
        // response.
        requestsDetails = new List<RequestData>();
        foreach (object entry in (List<object>)result.ResultDictionary["data"])
        {
            Dictionary<string, object> request = (Dictionary<string, object>)entry;
            Dictionary<string, object> from = (Dictionary<string, object>)request["from"];
            RequestData reqData = new RequestData();
            reqData.RequestID = (string)request["id"];
            reqData.SenderID = (string)from["id"];
            reqData.SenderName = (string)from["name"];
            // Null when the request carries no data. ShowRequests sorts on this: exactly "Life"
            // goes to the first tab, and other values containing "Life" go to the second.
            reqData.AskingFor = request.ContainsKey("data") ? (string)request["data"] : null;
            requestsDetails.Add(reqData);
        }
        // Runs after the list is rebuilt, so the message button sees the new requests.
        updateFBMessagesText();
    }

    /// <summary>
    /// Scroll's handler hides the scroll camera and slides the popup to y 30.
    /// </summary>
    public void ClosePopup()
    {
        if (ClosePopupEvent != null)
        {
            ClosePopupEvent();
        }
    }

    /// <summary>
    /// Scroll's handler destroys the request popup object.
    /// </summary>
    public void CloseRequestPopup()
    {
        if (CloseRequestPopupEvent != null)
        {
            CloseRequestPopupEvent();
        }
    }
    /// <summary>
    /// Running y of the next tile row in each scroll area. Only InstantiateFriendList lowers them,
    /// and nothing here resets them.
    /// </summary>
    private float currentNormalY;
    private float currentInviteY;

    /// <summary>
    /// Instantiates the list of friends to show.
    /// </summary>
    /// <param name="Friends">Friends.</param>
    /// <param name="isInvitable">If set to <c>true</c> is invitable.</param>
    private void InstantiateFriendList(List<FriendsDetails> Friends, bool isInvitable)
    {
        // Tiles fill two columns: even indices at x 0, odd at x -2.5. The row moves down 0.8 after
        // each odd index, so tiles 0 and 1 sit at y 0 and tiles 2 and 3 at y -0.8.
        if (isInvitable)
        {
            int Invitecount = 0;
            for (; Invitecount < Friends.Count; Invitecount++)
            {
                GameObject obj = Instantiate(FriendPrefab) as GameObject;
                obj.transform.parent = ScrollAreas[0].transform;
                if (Invitecount % 2 == 0)
                {
                    obj.transform.localPosition = new Vector3(0, currentInviteY, 5);
                }
                else
                {
                    obj.transform.localPosition = new Vector3(-2.5f, currentInviteY, 5);
                }

                GetImage im = obj.GetComponent<GetImage>();
                im.Name = Friends[Invitecount].FirstName;
                im.ImageURL = Friends[Invitecount].ImageURL;
                im.IsAnInvite = true;
                im.ID = Friends[Invitecount].ID;
                im.IsSelected = true;
                im.IsExistedInAll = true;
                // The download coroutine runs on this component, so it stops if this GameObject is
                // deactivated or destroyed.
                StartCoroutine(im.LoadPictureEnumerator());
                if (Invitecount % 2 == 1)
                {
                    currentInviteY -= 0.8f;
                }
                invitationsBackup.Add(im);
            }


            // Playing friends are appended to the same area after the invitable ones. Invitecount
            // keeps counting, so the column pattern continues: with 3 invitables, the first
            // playing friend goes to x -2.5 at y -0.8, and the row then drops to -1.6.
            int Playcount = 0;
            while (Playcount < PlayingFriends.Count)
            {
                GameObject obj = Instantiate(FriendPrefab) as GameObject;
                obj.transform.parent = ScrollAreas[0].transform;
                if (Invitecount % 2 == 0)
                {
                    obj.transform.localPosition = new Vector3(0, currentInviteY, 5);
                }
                else
                {
                    obj.transform.localPosition = new Vector3(-2.5f, currentInviteY, 5);
                }

                GetImage im = obj.GetComponent<GetImage>();
                im.Name = PlayingFriends[Playcount].FirstName;
                im.ImageURL = PlayingFriends[Playcount].ImageURL;
                im.IsAnInvite = false;
                im.ID = PlayingFriends[Playcount].ID;
                im.IsSelected = true;
                im.IsExistedInAll = true;
                StartCoroutine(im.LoadPictureEnumerator());
                if (Invitecount % 2 == 1)
                {
                    currentInviteY -= 0.8f;
                }
                invitationsBackup.Add(im);
                Playcount++;
                Invitecount++;
            }

        }
        else
        {
            // Second area: the same two-column layout on its own row counter, with IsExistedInAll
            // false.
            for (int i = 0; i < Friends.Count; i++)
            {
                GameObject obj = Instantiate(FriendPrefab) as GameObject;
                obj.transform.parent = ScrollAreas[1].transform;
                if (i % 2 == 0)
                {
                    obj.transform.localPosition = new Vector3(0, currentNormalY, 5);
                }
                else
                {
                    obj.transform.localPosition = new Vector3(-2.5f, currentNormalY, 5);
                }

                GetImage im = obj.GetComponent<GetImage>();
                im.Name = Friends[i].FirstName;
                im.ImageURL = Friends[i].ImageURL;
                im.IsAnInvite = false;
                im.ID = Friends[i].ID;
                im.IsSelected = true;
                im.IsExistedInAll = false;
                StartCoroutine(im.LoadPictureEnumerator());
                if (i % 2 == 1)
                {
                    currentNormalY -= 0.8f;
                }
                asklifeIdsBackup.Add(im);
            }
        }
    }

    public static bool IsShareOnLoggedIn = false;
    public static bool OpenPopupOnLoggedIn = false;

    /// <summary>
    /// On the first call, builds the friend lists and tiles from MeCallback's data. If that data is
    /// missing and OpenPopupOnLoggedIn is set, it retries once a second through Invoke until the
    /// data arrives. Later calls only clear selections and re-raise PopupEvent.
    /// </summary>
    public void OpenPopup()
    {
        if (!IsInstantiatedFriendsListPopup)
        {
            if (friends == null || invitableFriends == null)
            {
                Debug.Log("No Friends found");
                if (OpenPopupOnLoggedIn)
                {
                    Invoke("OpenPopup", 1.0f);
                }
            }
            else
            {
                OpenPopupOnLoggedIn = false;
                IsInstantiatedFriendsListPopup = true;
                // InstantiateFriendList reads PlayingFriends and InvitableFriends right after
                // these two calls.
                Util.GetFriendList(friends, false);
                Util.GetFriendList(invitableFriends, true);
                Debug.Log("name friends count : " + PlayingFriends.Count + " : " + InvitableFriends.Count);
                InstantiateFriendList(InvitableFriends, true);
                InstantiateFriendList(PlayingFriends, false);
                if (PopupEvent != null)
                {
                    PopupEvent();
                }
            }
        }
        else
        {
            OpenPopupOnLoggedIn = false;
            InvitionIds.Clear();
            AskLifeIds.Clear();
            if (PopupEvent != null)
            {
                PopupEvent();
            }
        }
    }

    public void MakeListSelected()
    {
        if (SelectFriendEvent != null)
        {
            SelectFriendEvent(true);
        }
    }
    /// <summary>
    /// Builds the tiles like OpenPopup's first call, but raises no PopupEvent and never retries, so
    /// tiles can exist before the popup is shown.
    /// </summary>
    public void OpenPopup(bool val)
    {
        if (!IsInstantiatedFriendsListPopup)
        {
            if (friends == null || invitableFriends == null)
            {
                return;
            }
            else
            {
                IsInstantiatedFriendsListPopup = true;
                Util.GetFriendList(friends, false);
                Util.GetFriendList(invitableFriends, true);
                Debug.Log("name friends count : " + PlayingFriends.Count + " : " + InvitableFriends.Count);
                InstantiateFriendList(InvitableFriends, true);
                InstantiateFriendList(PlayingFriends, false);
            }
        }
    }

    private void SelectDeselectFriends(bool select)
    {
        InvitionIds.Clear();
        AskLifeIds.Clear();
        if (SelectFriendEvent != null)
        {
            SelectFriendEvent(select);
        }
    }

    private List<RequestData> requestsDetails;

    /// <summary>
    /// Resets the four send/accept lists, instantiates the request popup, then fills its two tabs
    /// from requestsDetails, skipping removed IDs. Each row sits 1.05 below the previous one, and
    /// RequestPopupEvent is raised at the end.
    /// </summary>
    public void ShowRequests()
    {
        SendLifeIds = new List<string>();
        SendRequestIds = new List<string>();
        AcceptLifeIds = new List<string>();
        AcceptRequestIds = new List<string>();

        RequestPopup = Instantiate(RequestListPopupPrefab) as GameObject;
        RequestPopup.transform.localPosition = new Vector3(0, 30f, 0);

        // The TabSelector's ScrollAreas[0] receives "asked" rows and ScrollAreas[1] receives
        // "gave" rows.
        TabSelector tab = RequestPopup.GetComponentInChildren<TabSelector>();
        float sentCurrentY = 0;
        float reciveCurrentY = 0;
        Vector3 scrollPos = new Vector3(0, 0, 5);
        if (requestsDetails != null)
        {
            foreach (RequestData reqData in requestsDetails)
            {
                if (RemovedRequestIDS.Contains(reqData.RequestID))
                {
                    continue;
                }
                string name = reqData.SenderName;
                string askMuch = reqData.AskingFor;
                // Only AskingFor exactly equal to "Life" belongs in this tab; null and every other
                // value are skipped.
                if (askMuch == "Life")
                {
                    askMuch = "Asked for life";
                }
                else
                {
                    continue;
                }

                scrollPos.y = sentCurrentY;

                GameObject obj = Instantiate(FriendRequestPrefab) as GameObject;
                obj.transform.parent = tab.ScrollAreas[0].transform;
                obj.transform.localPosition = scrollPos;

                Request im = obj.GetComponent<Request>();
                // Names longer than 10 characters are cut to their first 10.
                im.NameText.text = (name.Length > 10) ? name.Substring(0, 10) : name;
                im.InfoText.text = "Asked for key";
                im.IsExistedToSent = true;
                im.IsSelected = true;
                im.UserID = reqData.SenderID;
                im.RequestID = reqData.RequestID;

                // Added in the same order, so each index pairs a sender with its request ID.
                SendLifeIds.Add(im.UserID);
                SendRequestIds.Add(im.RequestID);

                Texture texture;
                if (friendImages.TryGetValue(reqData.SenderID, out texture))
                {
                    im.ProfilePic.material.mainTexture = texture;
                }

                sentCurrentY -= 1.05f;
            }

            foreach (RequestData reqData in requestsDetails)
            {
                if (RemovedRequestIDS.Contains(reqData.RequestID))
                {
                    continue;
                }
                string name = reqData.SenderName;
                string giveMuch = reqData.AskingFor;
                // Takes values that contain "Life" without being exactly "Life", the complement of
                // the first tab among such values.
                if (giveMuch != null && giveMuch != "Life" && giveMuch.Contains("Life"))
                {
                    giveMuch = "Gave you a life";
                }
                else
                {
                    continue;
                }

                scrollPos.y = reciveCurrentY;

                GameObject obj = Instantiate(FriendRequestPrefab) as GameObject;
                obj.transform.parent = tab.ScrollAreas[1].transform;
                obj.transform.localPosition = scrollPos;

                Request im = obj.GetComponent<Request>();
                im.NameText.text = (name.Length > 10) ? name.Substring(0, 10) : name;
                im.InfoText.text = "Gave you a key";
                im.IsExistedToSent = false;
                im.IsSelected = true;
                im.UserID = reqData.SenderID;
                im.RequestID = reqData.RequestID;

                // Paired by index like the send lists.
                AcceptLifeIds.Add(im.UserID);
                AcceptRequestIds.Add(im.RequestID);

                Texture texture;
                if (friendImages.TryGetValue(reqData.SenderID, out texture))
                {
                    im.ProfilePic.material.mainTexture = texture;
                }

                reciveCurrentY -= 1.05f;
            }
            if (RequestPopupEvent != null)
            {
                RequestPopupEvent();
            }
        }
        else
        {
            // Nothing is instantiated beyond the popup, and no event is raised.
            Debug.Log("Reading Requests..");
        }
    }

    private void DeleteRequest(string[] requestIDs)
    {
    }

    public static void FriendPictureCallback(Texture texture)
    {
        // Stores the texture in GameStateManager for other screens to read.
        GameStateManager.FriendTexture = texture;
    }

    private IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback)
    {
        // The coroutine waits until the WWW download finishes, then passes its texture to the
        // callback.
        WWW www = new WWW(url);
        yield return www;

        callback(www.texture);
    }

    private void LoadPictureURL(string url, LoadPictureCallback callback)
    {
        // Runs the download as a coroutine on this component, so it stops if this GameObject is
        // deactivated or destroyed.
        StartCoroutine(LoadPictureEnumerator(url, callback));
    }

    #endregion
}
