/*
 * Builds a menu scene by hand, with canned Facebook Graph answers, and checks sign-in and the two
 * popups. GraphAnswers supplies the profile reply, with 3 friends and 10 invitable friends, and
 * the app-request reply, with four requests from three senders. BuildScene makes a MainMenu whose
 * row and popup prefabs come from the helpers Button, Areas, Tabs and Popup, adds login, share,
 * message and lives objects, then runs one frame. The first test follows the friends popup through
 * sign-in, selection, tab switching and closing; the second follows how requests are sorted into
 * the request popup's tabs and id lists.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

/// <summary>Facebook sign-in, the friends popup and the requests popup.</summary>
public class FacebookTests : SceneTest
{
    /// <summary>
    /// One friend as JSON: id, first name and a picture URL ending in the id, which the sign-in
    /// test reads back as the texture name.
    /// </summary>
    static string Friend(string id, string name)
    {
        return "{\"id\":\"" + id + "\",\"first_name\":\"" + name + "\",\"picture\":{\"data\":{\"url\":\"http://pic/" + id + "\"}}}";
    }

    /// <summary>
    /// One app request as JSON: its id, the sender's id and name, and a data string naming what is
    /// asked for or given.
    /// </summary>
    static string Request(string id, string from, string name, string asking)
    {
        return "{\"id\":\"" + id + "\",\"from\":{\"id\":\"" + from + "\",\"name\":\"" + name + "\"},\"data\":\"" + asking + "\"}";
    }

    static void GraphAnswers()
    {
        // Friends f1 to f3 and invitable friends i1 to i10; the long names Alexandria1 to
        // Alexandria10 show the name cut in the rows.
        string friends = string.Join(",", Enumerable.Range(1, 3).Select(i => Friend("f" + i, "Friend" + i)));
        string invitable = string.Join(",", Enumerable.Range(1, 10).Select(i => Friend("i" + i, "Alexandria" + i)));
        FB.SetGraphAnswer("/v2.0/me", "{\"id\":\"me\",\"first_name\":\"Player\",\"friends\":{\"data\":[" + friends + "]},\"invitable_friends\":{\"data\":[" + invitable + "]}}");
        // r1 and r4 come from f1, r2 from f2 and r3 from f3, and their data values Life, LifeGift
        // and Coins decide which tab and id list each one reaches.
        FB.SetGraphAnswer("/me/apprequests", "{\"data\":[" + Request("r1", "f1", "Bartholomew Longname", "Life") + "," + Request("r2", "f2", "Ann", "Life") + ","
            + Request("r3", "f3", "Carl", "LifeGift") + "," + Request("r4", "f1", "Bartholomew Longname", "Coins") + "]}");
    }

    static GameObject Button<T>(string name, Transform parent, Vector3 localPosition) where T : Component
    {
        // The parent is set before localPosition because setting the parent keeps the world
        // position; the other order would not leave the button at the given local offset.
        GameObject button = Host.Box(name, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
        button.transform.parent = parent;
        button.transform.localPosition = localPosition;
        button.AddComponent<T>();
        return button;
    }

    static GameObject[] Areas(Transform popup)
    {
        // Two scroll areas under the popup; indices 0 and 1 match the two tabs.
        return new[] { Make("area0", popup), Make("area1", popup) };
    }

    static TabSelector[] Tabs(Transform popup, GameObject[] areas, bool requests)
    {
        TabSelector[] tabs = new TabSelector[2];
        for (int i = 0; i < 2; i++)
        {
            // Tab i sits 2 units right of tab i-1 and shows area i, and both tabs share one area
            // array.
            tabs[i] = Button<TabSelector>("tab" + i, popup, new Vector3(5f + 2f * i, 3f, 5f)).GetComponent<TabSelector>();
            tabs[i].ScrollAreas = areas;
            tabs[i].CurrentArea = i;
            tabs[i].IsRequestsPopup = requests;
        }
        return tabs;
    }

    static Scroll Popup(GameObject popup, GameObject[] areas, bool requests)
    {
        Scroll scroll = popup.AddComponent<Scroll>();
        scroll.IsRequestPopup = requests;
        scroll.ScrollAreas = areas;
        scroll.ScrollSmoothFactor = 3f;
        scroll.ScrollCamera = Make("scrollCamera", popup.transform).AddComponent<Camera>();
        scroll.ScrollCamera.gameObject.SetActive(false);
        return scroll;
    }

    static MainMenu BuildScene()
    {
        GraphAnswers();
        MainMenu menu = null;
        Host.Build(() =>
        {
            MainCamera(new Vector3(0f, 0f, -10f));
            menu = Make("MainMenu").AddComponent<MainMenu>();
            menu.FriendPrefab = Host.Prefab(null, () =>
            {
                GameObject row = Make("friend");
                GetImage image = row.AddComponent<GetImage>();
                image.NameText = Make("name", row.transform).AddComponent<TextMesh>();
                image.FriendImg = Make("picture", row.transform).AddComponent<Renderer>();
                SelectThis select = Button<SelectThis>("select", row.transform, Vector3.zero).GetComponent<SelectThis>();
                select.ParentDetails = image;
                select.Tick = Make("tick", select.transform);
                return row;
            });
            menu.FriendRequestPrefab = Host.Prefab(null, () =>
            {
                GameObject row = Make("request");
                Request request = row.AddComponent<Request>();
                request.NameText = Make("name", row.transform).AddComponent<TextMesh>();
                request.InfoText = Make("info", row.transform).AddComponent<TextMesh>();
                request.ProfilePic = Make("picture", row.transform).AddComponent<Renderer>();
                SelectRequest select = Button<SelectRequest>("select", row.transform, Vector3.zero).GetComponent<SelectRequest>();
                select.ParentDetails = request;
                select.Tick = Make("tick", select.transform);
                return row;
            });
            menu.RequestListPopupPrefab = Host.Prefab(null, () =>
            {
                GameObject popup = Make("RequestPopup");
                GameObject[] areas = Areas(popup.transform);
                Popup(popup, areas, true);
                Tabs(popup.transform, areas, true);
                return popup;
            });

            // The friends popup rests at y 30, and the sign-in test expects it back there after
            // closing.
            GameObject friends = Make("FriendsPopup", null, new Vector3(0f, 30f, 0f));
            menu.ScrollAreas = Areas(friends.transform);
            Popup(friends, menu.ScrollAreas, false);
            Tabs(friends.transform, menu.ScrollAreas, false);
            SelectAllFriends all = Button<SelectAllFriends>("selectAll", friends.transform, new Vector3(5f, -3f, 5f)).GetComponent<SelectAllFriends>();
            all.ActiveTwoTabs = new bool[2];
            all.SelectDeselectTextures = new Texture[0];

            FBLoginButton login = Button<FBLoginButton>("login", null, new Vector3(8f, -4f, 0f)).GetComponent<FBLoginButton>();
            FBLoginButton share = Button<FBLoginButton>("share", null, new Vector3(6f, -4f, 0f)).GetComponent<FBLoginButton>();
            // A chained assignment that sets both login.ShouldBeActive and share.IsShare to true.
            login.ShouldBeActive = share.IsShare = true;
            login.LoginText = login.gameObject.AddComponent<TextMesh>();
            share.LoginText = share.gameObject.AddComponent<TextMesh>();
            Host.Box("messages", new Vector3(4f, -4f, 0f), Vector3.one).AddComponent<FBMessageButton>().CounterTxt = Make("counter").AddComponent<TextMesh>();
            GameObject lives = Make("lives");
            // The lives object starts with a texture named send; the request test expects accept
            // once the second tab is opened.
            lives.AddComponent<Renderer>().material.mainTexture = new Texture { name = "send" };
            lives.AddComponent<LivesHandler>().AcceptTexture = new Texture { name = "accept" };
        });
        Host.Frame();
        return menu;
    }

    [Fact]
    public void SignInBringsFriendsIntoThePopupToSelectAndClose()
    {
        MainMenu menu = BuildScene();
        // Before sign-in, opening the popup logs that no friends were found and adds no rows.
        MainMenu.OpenPopupOnLoggedIn = true;
        MainMenu.Instance.OpenPopup();
        Assert.Contains("No Friends found", Host.Logs);
        Assert.Equal(0, menu.ScrollAreas[0].transform.childCount);

        // Signing in turns the label to Disconnect, removes the share button and takes the
        // username from the canned profile; 1.7 s lets the popup fill.
        Tap("login");
        Assert.True(FB.IsLoggedIn);
        Assert.Equal("Disconnect", GameObject.Find("login").GetComponent<TextMesh>().text);
        Assert.Null(GameObject.Find("share"));
        Assert.Equal("Player", GameStateManager.Username);
        Host.Run(1.7f);

        GetImage[] rows = menu.ScrollAreas[0].GetComponentsInChildren<GetImage>();
        // Area 0 holds 13 friend rows, the 10 invitable friends and the 3 friends, while area 1
        // holds only the 3 friends.
        Assert.Equal(13, rows.Length);
        Assert.Equal(3, menu.ScrollAreas[1].transform.childCount);
        // Names are cut to 8 characters here, so Alexandria1 shows as Alexandr.
        Assert.Equal("Alexandr", rows[0].NameText.text);
        Assert.Equal("http://pic/i1", rows[0].FriendImg.material.mainTexture.name);
        // Rows go two to a line: the first at x 0, the second 2.5 to its left, the third 0.8 lower
        // on the next line, all at z 5.
        Assert.Equal(new Vector3(0f, 0f, 5f), rows[0].transform.localPosition);
        Assert.Equal(new Vector3(-2.5f, 0f, 5f), rows[1].transform.localPosition);
        Assert.Equal(new Vector3(0f, -0.8f, 5f), rows[2].transform.localPosition);
        Assert.True(MainMenu.IsFBPopupOpened);
        // Each of the 13 row ids is in the invitation list, which may repeat ids, hence Distinct;
        // the ask-life list holds the three friends.
        Assert.Equal(rows.Select(r => r.ID).OrderBy(i => i), MainMenu.InvitionIds.Distinct().OrderBy(i => i));
        Assert.Equal(new[] { "f1", "f2", "f3" }, MainMenu.AskLifeIds.Distinct().OrderBy(i => i));

        int invited = MainMenu.InvitionIds.Count;
        // Tapping a selected row's button clears it and removes one id from the invitations;
        // "select" is looked up under that row because every row has one.
        Tap("select", rows[0].transform);
        Assert.False(rows[0].IsSelected);
        Assert.Equal(invited - 1, MainMenu.InvitionIds.Count);
        // Select all now clears every row in area 0, while the first row of area 1 stays selected.
        Tap("selectAll");
        Assert.True(rows.All(r => !r.IsSelected));
        Assert.True(menu.ScrollAreas[1].transform.GetChild(0).GetComponent<GetImage>().IsSelected);

        Scroll scroll = GameObject.Find("FriendsPopup").GetComponent<Scroll>();
        // The scroll bound follows the tab shown: 0.5 in y for area 0 with 13 rows, 0 for area 1
        // with 3.
        Assert.Equal(0.5f, scroll.BoundsInY.y);
        Tap("tab1");
        Assert.True(menu.ScrollAreas[1].activeSelf);
        Assert.False(menu.ScrollAreas[0].activeSelf);
        Assert.Equal(0f, scroll.BoundsInY.y);

        // Closing takes up to 0.6 s and leaves the popup back at its rest height of 30.
        MainMenu.Instance.ClosePopup();
        Host.Run(0.6f);
        Assert.False(MainMenu.IsFBPopupOpened);
        Assert.Equal(30f, scroll.transform.position.y);

        // A second tap signs out, and the label reads Connect again.
        Tap("login");
        Assert.False(FB.IsLoggedIn);
        Assert.Equal("Connect", GameObject.Find("login").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void RequestsFillTheirTabsAndTheirPopupCloses()
    {
        BuildScene();
        // The message counter reads 0 before sign-in and then the number of requests, 4.
        Assert.Equal("0", GameObject.Find("counter").GetComponent<TextMesh>().text);
        Tap("login");
        Assert.Equal(4, MainMenu.Instance.NoOfRequests);
        Assert.Equal("4", GameObject.Find("counter").GetComponent<TextMesh>().text);

        Tap("messages");
        Host.Run(0.6f);
        GameObject popup = MainMenu.Instance.RequestPopup;
        TabSelector tab = popup.GetComponentInChildren<TabSelector>();
        Request[] asks = tab.ScrollAreas[0].GetComponentsInChildren<Request>();
        // The two Life asks fill tab 0, with names cut to 10 characters, so Bartholomew Longname
        // shows as Bartholome; the LifeGift one fills tab 1.
        Assert.Equal(new[] { "Bartholome", "Ann" }, asks.Select(r => r.NameText.text));
        Assert.Equal(1, tab.ScrollAreas[1].transform.childCount);
        Assert.Equal("Gave you a key", tab.ScrollAreas[1].transform.GetChild(0).GetComponent<Request>().InfoText.text);
        // The send lists hold the senders and request ids of the asks, and the accept lists hold
        // those of the gift; the Coins request r4 is in none of them.
        Assert.Equal(new[] { "f1", "f2" }, MainMenu.SendLifeIds);
        Assert.Equal(new[] { "r1", "r2" }, MainMenu.SendRequestIds);
        Assert.Equal(new[] { "f3" }, MainMenu.AcceptLifeIds);
        Assert.Equal(new[] { "r3" }, MainMenu.AcceptRequestIds);

        // Tapping Ann's row drops her f2 and r2 from the send lists.
        Tap("select", asks[1].transform);
        Assert.Equal(new[] { "f1" }, MainMenu.SendLifeIds);
        Assert.Equal(new[] { "r1" }, MainMenu.SendRequestIds);
        // tab1 is looked up under the request popup, since the friends popup also has a tab1.
        Tap("tab1", popup.transform);
        Assert.Equal("accept", LivesHandler.CurrentObj.material.mainTexture.name);

        MainMenu.Instance.CloseRequestPopup();
        Host.Frame();
        // After closing, the popup is destroyed, so its bool conversion gives false.
        Assert.False(popup);
        Assert.False(MainMenu.IsFBPopupOpened);
    }
}
