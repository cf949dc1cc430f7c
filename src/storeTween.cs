/*
 * Drives the store screen. It registers the product ids with Billing and turns purchase callbacks
 * into coin or key grants saved in PlayerPrefs. On the StorePage scene it also reads taps and
 * vertical swipes. Taps on Recommend, Share and invite each grant a one-time coin reward, guarded
 * by its own PlayerPrefs flag, and swipes move the static index between 0 and 4. Start subscribes
 * checkWithProductId and OnDestroy removes it, so grants only happen while a store object is
 * alive.
 */
using UnityEngine;
using Facebook.Unity;
using System;
using Stores;

public class storeTween : MonoBehaviour {

    public static bool isLoggedinOnFacebook;
    public static bool haspublishpermissions;
   
    /// <summary>
    /// Static, so the selected slot is shared across instances; Start resets it to 0 whenever a
    /// store object starts.
    /// </summary>
    public static int index = 0;
    public Transform[] place;
    public Material[] levels;
    public float speed;
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    public float FadeTime = 0.5f;
    private float scalingObj = 1.5f;
    public static bool friendsInvited;

    private static System.Collections.Generic.Dictionary<string, int> um;
    /// <summary>
    /// Product ids registered with Billing in Start. What each id grants is decided only by
    /// checkWithProductId.
    /// </summary>
    private string[] skus = new string[] { "com.timuzgames.runrun3.propack", "com.timuzgames.runrun3.boosterpack", 
        "com.timuzgames.runrun3.superpack", "com.timuzgames.runrun3.megapack", "com.timuzgames.runrun3.ultrapack", 
        "com.timuzgames.runrun3.supersurpluspack","com.timuzgames.runrun3.supersmashpack", 
        "com.timuzgames.runrun3.minikeypack" ,"com.timuzgames.runrun3.megakeyspack" };
    private GUITexture[] allChildren;
    private RaycastHit hit = new RaycastHit();
    private Ray ray = new Ray();
    private float screenWidth, screenHight;
    public GameObject playOrBuy;
    private Texture2D playTexture, buyTexture;
    public Camera clickcam;
    // Use this for initialization
    void Start()
    {
        index = 0;
        // Overwrites any inspector value for speed.
        speed = 20;
        // Seeds the unlocked-character count on first run only, so an existing count is never
        // reset.
        if (!PlayerPrefs.HasKey(GameEnums.TotalUnlockedChars))
        {
            PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 0);
        }
        string publicKey = "YOUR_ANDROID_PUBLIC_KEY"; //your Android Public key
        // Share reward flags start at 0, meaning not yet paid; giveCoins and giveCoins2 pay only
        // while their flag is exactly 0.
        if (!PlayerPrefs.HasKey("ShareDone"))
            PlayerPrefs.SetInt("ShareDone", 0);
        if (!PlayerPrefs.HasKey("ShareDone2"))
            PlayerPrefs.SetInt("ShareDone2", 0);
        // Registers the product list. Billing.PurchaseSucceededEvent then delivers each successful
        // product id to checkWithProductId.
        Billing.Init(publicKey, skus);
        Billing.PurchaseSucceededEvent += checkWithProductId;
    }

    void OnDestroy()
    {
        // Removes the handler added in Start; otherwise the static event would keep calling this
        // destroyed object on later purchases.
        Billing.PurchaseSucceededEvent -= checkWithProductId;
    }

    // Update is called once per frame
    void Update()
    {
        // Input is only read while StorePage is loaded, so elsewhere this component does nothing
        // each frame.
        if (Application.loadedLevelName == "StorePage")
        {
            Swipe();
        }
        
    }
    public void checkCharacterLocks(int checkLock)
    {
        if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) >= checkLock)
        {
        }
    }
    public void Swipe()
    {
        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = Input.mousePosition;
            // Records the press point for the swipe test on release, and casts two identical rays
            // from the main camera: one for the reward buttons, one for the buy button.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            Ray stage = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(stage, out hit))
            {
                if (hit.transform.name == "Recommend")
                {
                    print("isclicked on google............");
                    // Adds 2000 coins once: like share and invite, a flag guards it.
                    if (PlayerPrefs.GetInt("RecommendDone") == 0)
                    {
                        // GetInt returns 0 when RecommendDone has never been written, so the first
                        // tap pays out without any seeding in Start.
                        PlayerPrefs.SetInt("RecommendDone", 1);
                        PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) + 2000);
                    }
                }
                if (hit.transform.name == "Share")
                {
                    print("isclicked on FB.............");
                    // Invoke runs giveCoins two seconds later. Repeated taps queue more calls, but
                    // only the first one finds ShareDone at 0.
                    Invoke("giveCoins", 2.0f);
                   
                }
                if (hit.transform.name == "invite")
                {
                    Invoke("giveCoins2", 2.0f);
                }
            }
            if (Physics.Raycast(ray, out hit))
            {
               
                if (hit.transform.name == "BuyBtn")
                {
                    if (index == 0)
                    {
                    }
                    if (index == 1)
                    {
                    }
                }
            }
        }


        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = Input.mousePosition;
            // Direction only: normalizing drops the drag length. A press at (100,100) released at
            // (130,200) gives a delta of (30,100), about (0.29,0.96). A tap with no movement gives
            // (0,0) and matches neither swipe.
            currentSwipe = (secondPressPos - firstPressPos).normalized;
            // Up swipe: the direction must point up and lie within 30 degrees of vertical, since
            // |x| < 0.5 on a unit vector. (0.29,0.96) qualifies; a diagonal (0.71,0.71) does not.
            if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
            {
                // Caps index at 4, so up swipes reach slots 0 to 4.
                if (index < 4)
                {
                    index += 1;
                    if (index == 0)
                    {
                        
                    }
                    else if (index == 1)
                    {
                        
                    }
                    else if (index == 2)
                    {
                        
                    }

                }
            }
            if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
            {
                // The down swipe mirrors the up test and stops index at 0.
                if (index > 0)
                {
                    index -= 1;
                    if (index == 0)
                    {
                     
                    }
                    else if (index == 1)
                    {
                        
                    }
                    else if (index == 2)
                    {
                       
                    }


                }
            }
        }
        checkCharacterLocks(index);
    }
    /// <summary>
    /// Pays 2000 coins once, for as long as the ShareDone flag persists; it is reached only through
    /// the delayed Invoke from a Share tap.
    /// </summary>
    void giveCoins()
    {
        if (PlayerPrefs.GetInt("ShareDone") == 0)
        {
            PlayerPrefs.SetInt("ShareDone", 1);
            PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) + 2000);
        }
    }
    /// <summary>
    /// Same pattern as giveCoins, but pays 5000 coins, uses the ShareDone2 flag and is triggered by
    /// the invite button.
    /// </summary>
    void giveCoins2()
    {
        if (PlayerPrefs.GetInt("ShareDone2") == 0)
        {
            PlayerPrefs.SetInt("ShareDone2", 1);
            PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) + 5000);
        }
    }
    void dialogCompletedWithUrlEvent(string url)
    {
        string[] str=url.Split('&');
        print("unityy friends="+str.Length);
        if (!friendsInvited)
        {
            PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) + 5000);
            friendsInvited = true;
        }
    }
    /// <summary>
    /// Turns a purchased product id into a grant. Coin packs are looked up in the switch: megapack,
    /// for example, adds 75000 coins and shows "Added 75000 Coins Successfully". Ids the switch
    /// doesn't list, including both key packs, leave coinsCount at 0.
    /// </summary>
    void checkWithProductId(string _productId)
    {
        int coinsCount=0;

        
        Debug.Log("checking with product "+_productId);
        switch (_productId)
        {
            case "com.timuzgames.runrun3.boosterpack":
                coinsCount=10000;
                break;
            case "com.timuzgames.runrun3.propack":
                coinsCount=20000;
                break;
            case "com.timuzgames.runrun3.superpack":
                coinsCount=30000;
                break;
            case "com.timuzgames.runrun3.megapack":
                coinsCount=75000;
                break;
            case "com.timuzgames.runrun3.ultrapack":
                coinsCount=125000;
                break;   
            case "com.timuzgames.runrun3.supersurpluspack":
                coinsCount=750000;
                break;
            case "com.timuzgames.runrun3.supersmashpack":
                coinsCount=200000;
                break;                

        }

        // Runs for every id, even unlisted ones, adding coinsCount to the saved coin total, so for
        // key packs it adds 0.
        PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) + coinsCount);

        // keysCount only picks the alert text; each key branch below updates the saved key total
        // itself.
        int keysCount = 0;
        if (_productId == "com.timuzgames.runrun3.minikeypack")
        {
            
            keysCount = 25;
            PlayerPrefs.SetInt(GameEnums.Keys, PlayerPrefs.GetInt(GameEnums.Keys) + 25);
        }
        if (_productId == "com.timuzgames.runrun3.megakeyspack")
        {
            
            keysCount = 50;
            PlayerPrefs.SetInt(GameEnums.Keys, PlayerPrefs.GetInt(GameEnums.Keys) + 50);
        }

       
       
        
        

        // The alert is optional: with no AlertPopUp instance, the grant above is still saved, just
        // with no message.
        if (AlertPopUp.mee)
        {
            // Key packs report keys; every other id reports coins, which for an unlisted id reads
            // "Added 0 Coins Successfully".
            if (keysCount > 0)
                AlertPopUp.mee.AlertTxt.text = "Added "+keysCount+" Keys Successfully";
            else
                AlertPopUp.mee.AlertTxt.text = "Added " + coinsCount + " Coins Successfully";
            AlertPopUp.mee.showStoreAletPop();

           
        }
    }

    public static void postOnFacebook()
    {

    }

}
