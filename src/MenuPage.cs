/*
 * Drives the main menu. Awake counts menu visits in a static and slides the player model in. After
 * a 2 s delay it drains loadImage's fill, and when the fill reaches 0 the buttons pop in and the
 * title effects start. Update tilts the object by Myangle and raycasts each mouse press,
 * dispatching on the hit object's name. The actions are: toggle the settings panel, open
 * achievements or leaderboards, open a store search, or start single player. Play sets the static
 * isSinglePlayer read by the gameplay code, fills loadImage and moves to character selection one
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Facebook.Unity;
using System.Collections.Generic;

using ex2D.Analytics;

public class MenuPage : MonoBehaviour {

    public GameObject title;
    public GameObject Player;
    public GameObject Gplus;
    public GameObject FBShare;
    public GameObject Settings;
    public GameObject SettingsPop;
    public GameObject SettingsClose;
    public GameObject audioBtn;
    public GameObject MgBtn;
    public GameObject Lboard;
    public GameObject Achievments;
    public GameObject playBtn;
    public GameObject Mg;
    public AudioClip Menu_BG;
    public static bool isSinglePlayer = true;
    /// <summary>
    /// Static, so it counts every time a menu instance wakes, across scene loads.
    /// </summary>
    public static int showedtimes = 0;
    private bool showSettings;
    AsyncOperation op;
    float _delay = 1f;
    public GameObject title1;
    public GameObject bg1;
    public GameObject[] allElements;
    public GameObject SkyBggameObject;
    public GameObject settingsPatch;
    public AudioClip BtnSound;
    public float Myangle;
    public Text Mytext;
    public Image loadImage;

    public GUIStyle buyProSkin;
    RaycastHit hit;
    Ray ray;

    void Awake()
    {
        showedtimes++;
    
        if (PopupManager.mee)
        {
            PopupManager.mee.blurBoard.SetActive(false);
        }
        // Slides the player model to z 0 over five seconds.
        iTween.MoveTo(Player.gameObject, iTween.Hash("z", 0, "time", 5, "delay", 0));
        // Waits 2 s, then drains the fill from 1 to 0; RotateAmountNew runs the entrance
        // animations when it hits 0.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "delay",2,  "time", 0.5f, "easetype", iTween.EaseType.linear,
               "onupdate", "RotateAmountNew"
           ));
        SoundManager.Instance.PlayAudioClip(BtnSound, 0.6f);
        MenuBgSound.mee.PlaySound();
        AdManager.instance.RunActions(AdManager.PageType.Menu, 1, 0);
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        enabled = true;
    }

    /// <summary>
    /// Hides the settings elements at once, then pops in allElements one after another. _delay
    /// starts at 1 and grows by 0.15 per element, so the first starts at 1.15 s and the second at
    /// 1.3 s. _delay is never reset, so a second call starts later still. A null entry returns,
    /// leaving the elements after it unanimated.
    /// </summary>
    void animateAllButtons()
    {
        iTween.FadeTo(settingsPatch.gameObject, iTween.Hash("a", 0, "time", 0, "delay", 0, "easetype", "easeincubic"));
        
        iTween.FadeTo(SettingsPop.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0));

        settingsPatch.SetActive(false);
        iTween.FadeTo(audioBtn.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0));
        iTween.FadeTo(MgBtn.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0));

        iTween.ScaleTo(audioBtn, iTween.Hash("x", 0, "y", 0, "z", 1, "time", 0.5f));
        iTween.ScaleTo(MgBtn, iTween.Hash("x", 0, "y", 0, "z", 1, "time", 0.5f));

        foreach (var item in allElements)
        {
            if (!item)
            {
                return;
            }
            _delay += .15f;

            iTween.ScaleFrom(item, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1, "delay", _delay));
        }
    }

    void titleEffect()
    {

        iTween.RotateTo(SkyBggameObject, iTween.Hash("z", 7, "time", 4, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.FadeFrom(title1.gameObject, iTween.Hash("a", 0, "time", 2, "delay", 1, "easetype", "easeincubic"));
    }


    /// <summary>
    /// true fades the audio and MG buttons in at half scale, snaps the panel to y -0.34 and fades
    /// the patch in. false reverses this, but deactivates the patch at once, before its one-second
    /// fade has run.
    /// </summary>
    void show(bool shown)
    {
        if (shown)
        {
            iTween.FadeTo(audioBtn.gameObject, iTween.Hash("alpha", 1, "time", 0.5f));
            iTween.FadeTo(MgBtn.gameObject, iTween.Hash("alpha", 1, "time", 0.5f));

            iTween.ScaleTo(audioBtn, iTween.Hash("x", 0.5f, "y", 0.5f, "z", 1, "time", 1));
            iTween.ScaleTo(MgBtn, iTween.Hash("x", 0.5f, "y", 0.5f, "z", 1, "time", 1));

            iTween.MoveTo(SettingsPop.gameObject, iTween.Hash("y", -.34f, "time", 0, "delay", 0));

            iTween.FadeTo(SettingsPop.gameObject, iTween.Hash("alpha", 1, "time", 0.5f));
            iTween.FadeTo(settingsPatch.gameObject, iTween.Hash("a", 1, "time", 1, "delay", 0, "easetype", "easeincubic"));

            settingsPatch.SetActive(true);
        }
        else
        {
            iTween.FadeTo(audioBtn.gameObject, iTween.Hash("alpha", 0, "time", 0.5f));
            iTween.FadeTo(MgBtn.gameObject, iTween.Hash("alpha", 0, "time", 0.5f));

            iTween.ScaleTo(audioBtn, iTween.Hash("x", 0, "y", 0, "z", 1, "time", 0.5f));
            iTween.ScaleTo(MgBtn, iTween.Hash("x", 0, "y", 0, "z", 1, "time", 0.5f));

            iTween.FadeTo(SettingsPop.gameObject, iTween.Hash("alpha", 0, "time", 0.5f));
            iTween.FadeTo(settingsPatch.gameObject, iTween.Hash("a", 0, "time", 1, "delay", 0, "easetype", "easeincubic"));
            settingsPatch.SetActive(false);
        }
    }



    IEnumerator PlayAudio()
    {
        yield return new WaitForSeconds(1.5f);

        GetComponent<AudioSource>().Play();
    }
    

    void Update()
    {
        // Only applies Myangle between -0.2 and 0.2, giving a z tilt of at most ±1°; outside that
        // range the rotation is left as it was.
        if (Myangle >= -.2 && Myangle <= .2)
        {
            transform.eulerAngles = new Vector3(-26.742f, 180, Myangle * 5);
        }
      
      
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // Each name check is independent, and a hit object matches at most one name.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.name == "Settings")
                {
                    SoundManager.Instance.PlayAudioClip(BtnSound, .6f);

                    // showSettings tracks the panel so the same button toggles it; the close
                    // button always hides it and clears the flag.
                    if (!showSettings)
                    {
                        show(true);
                        showSettings = true;
                    }
                    else
                    {
                        show(false);
                        showSettings = false;
                    }
                }
                if (hit.transform.name == "ach")
                {
                    AdManager.instance.ShowAchievements();
                }
                if (hit.transform.name == "ledd")
                {
                    AdManager.instance.ShowLeaderBoards();
                }
                print("hit on " + hit.transform.name);
                if (hit.transform.name == "sttingClose")
                {
                    SoundManager.Instance.PlayAudioClip(BtnSound, .6f);
                    show(false);
                    showSettings = false;

                }
                if (hit.transform.name == "MG")
                {
                    Application.OpenURL("market://search?q=bribevia");
                }
                if (hit.transform.name == "PlayButton")
                {
                    Debug.Log("sel----");
                    SoundManager.Instance.PlayAudioClip(BtnSound, .6f);
                    // Play always starts single player with missions off; LoopTrackCs reads both.
                    isSinglePlayer = true;
                    missionsScript.missionsEnabled = false;


                    iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1,
              "time", 0.5f, "easetype", iTween.EaseType.linear,
              "onupdate", "RotateAmount"
          ));

                    // The scene switch waits one second so the half-second fill animation can
                    // finish; a second tap meanwhile still switches once.
                    CancelInvoke("_gotoCharSel");
                    // Calls MironoMultiManager.mee.gotoCharSel through _gotoCharSel.
                    Invoke("_gotoCharSel", 1);
                }
            }
        }
    }
    void RotateAmountNew(float currentVal)
    {
        loadImage.fillAmount = currentVal;
        // Exact equality works because iTween passes the final "to" value at the end of the
        // tween.
        if (currentVal == 0)
        {
            // Starts the button and title entrances once the opening fill has drained to 0.
            animateAllButtons();
            titleEffect();
        }

    }

    void RotateAmount(float currentVal)
    {
        loadImage.fillAmount = currentVal;
    }
    void _gotoCharSel()
    {
        Debug.Log("sel");
        MironoMultiManager.mee.gotoCharSel();
    }

    void _gotogameMode()
    {
        MironoMultiManager.mee.gotoGameMode();
    }
}
