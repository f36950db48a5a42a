using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// In-level UI for the skip menu (watch an ad to skip, or go back) and the mute toggle.
/// </summary>
public class InGameCanvas_Script : MonoBehaviour
{
    Canvas thiscanvas;

    public GameObject SkipButtonObj;
    public GameObject WatchAdButtonObj;
    public GameObject BackButtonObj;
    public GameObject MenuPanel;
    public GameObject MuteButtonObj;

    public Button SkipButton, WatchAdButton, BackButton, MuteButton;

    public Sprite Mute, unmute;
    Image mutesprite;

    public GameObject GameManagerObject;
    Game_Manager_Script gamemanager;

    Ads_Manager_Script adsmanager;

    Sound_Manager_Script soundmanager;

    //This is used when we go to the next level but wehr theer isnt an ad 
    public bool StopFlipperSound;

    //Used for mute button, keepting track of channges 
    public float MutedButton;
    float volume;



    void Start()
    {
    }

    //This what will happen befor eht egame has started (such as mainmenu etopc) 
    void Awake()
    {
        StartCoroutine(InitCoroutine());
    }

    //This is the Couroutin that will activate
    IEnumerator InitCoroutine()
    {
        yield return new WaitForEndOfFrame();

        thiscanvas = this.gameObject.GetComponent<Canvas>();

        // The canvas renders with the current scene's MainCamera-tagged camera.
        thiscanvas.worldCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

        
        //This is how get the other scripts and GameObjects
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();

        adsmanager = GameManagerObject.gameObject.GetComponent<Ads_Manager_Script>();

        soundmanager = GameManagerObject.gameObject.GetComponent<Sound_Manager_Script>();

        //Thje equation that gets the objects and there componets 

        SkipButtonObj = GameObject.FindGameObjectWithTag("SkipButton");
        // Depends on the hierarchy order: child 1 is the menu panel, and its children 1, 2 and 3
        // are Watch Ad, Back and Mute. Reordering them breaks these lookups.
        MenuPanel = this.gameObject.transform.GetChild(1).gameObject;
        WatchAdButtonObj = (this.gameObject.transform.GetChild(1).GetChild(1)).gameObject;
        BackButtonObj = (this.gameObject.transform.GetChild(1).GetChild(2)).gameObject;
        MuteButtonObj = (this.gameObject.transform.GetChild(1).GetChild(3)).gameObject;

        SkipButton = SkipButtonObj.GetComponent<Button>();
        // Listeners are added in code. Also wiring these buttons in the Inspector would fire each
        // handler twice.
        SkipButton.onClick.AddListener(SkipTaskButton);

        WatchAdButton = WatchAdButtonObj.GetComponent<Button>();
        WatchAdButton.onClick.AddListener(WatchAdTaskButton);

        BackButton = BackButtonObj.GetComponent<Button>();
        BackButton.onClick.AddListener(BackTaskButton);

        
        MuteButton = MuteButtonObj.GetComponent<Button>();
        MuteButton.onClick.AddListener(MuteTaskButton);
        mutesprite = MuteButtonObj.GetComponent<Image>();

        //This is the thing that keeps track of channges in the muted song state /Button 
        MutedButton = PlayerPrefs.GetFloat("MutedButton", 0);
        if (MutedButton == 1)
        {
            mutesprite.sprite = Mute;
            // Muting disables the sound manager's AudioSource component rather than lowering the
            // volume.
            soundmanager.source.enabled = false;

        }
        if (MutedButton == 0)
        {
            mutesprite.sprite = unmute;
            soundmanager.source.enabled = true;
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }





    void OnLevelWasLoaded(int level)
    {
        

    }

    //*******************************
    //BUTTONS
    //*******************************

    public void SkipTaskButton()
    {
        soundmanager.PlayButtonClick();

        // Freezes the game while the menu is open. StopFlipperSound silences flipper sounds from
        // taps on the menu.
        gamemanager.PauseGame();

        MenuPanel.SetActive(true);

        StopFlipperSound = true;

        print("BUTTTTTTTTTOOOOOOOONNNNNNNNN PRRRRRREEEESSEEEEDDDDDDDDDD");
    }


    public void WatchAdTaskButton()
    {
        // With no connection, the menu closes and play resumes without skipping the level.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            soundmanager.PlayButtonClick();

            MenuPanel.SetActive(false);
            gamemanager.ResumeGame();

            Debug.Log("Error. Check internet connection!");
        }

        // Checks to see the the player is using their carrier signal before spemning the ad 
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            soundmanager.PlayButtonClick();

            // NextLevel runs straight after the ad request, without waiting for the ad to finish.
            adsmanager.ShowNonSkipableAd();
            gamemanager.NextLevel();
            Debug.Log("reachable via carrier");
        }

        // Checks to see that the player is connected yo wifi before spemning the ad 
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            soundmanager.PlayButtonClick();

            adsmanager.ShowNonSkipableAd();
            gamemanager.NextLevel();
            Debug.Log("reachable via lan");
        }

        // Reset in every branch, including when there is no connection.
        StopFlipperSound = false;

        print("BUTTTTTTTTTOOOOOOOONNNNNNNNN PRRRRRREEEESSEEEEDDDDDDDDDD");
    }

    public void BackTaskButton()
    {
        soundmanager.PlayButtonClick();

        MenuPanel.SetActive(false);

        gamemanager.ResumeGame();

        StopFlipperSound = false;

        print("BUTTTTTTTTTOOOOOOOONNNNNNNNN PRRRRRREEEESSEEEEDDDDDDDDDD");
    }

    public void MuteTaskButton()
    {
        // Toggles between 0 and 1 and saves at once, so the next scene's canvas restores the same
        // state in InitCoroutine.
        if (MutedButton == 0)
        {

            MutedButton = 1;

            mutesprite.sprite = Mute;
            soundmanager.source.enabled = false;

            PlayerPrefs.SetFloat("MutedButton", 1);
            PlayerPrefs.Save();
        }
        else if (MutedButton == 1)
        {

            mutesprite.sprite = unmute;

            MutedButton = 0;

            soundmanager.source.enabled = true;
            PlayerPrefs.SetFloat("MutedButton", 0);
            PlayerPrefs.Save();
            
        }
    }
}
