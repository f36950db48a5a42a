using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Play_Button_Script : MonoBehaviour
{
    #region Main Variables

    //get the game manager
    public GameObject GameManagerObject;
    private Game_Manager_Script gamemanager;

    //get the in game canvas manager
    public GameObject ingamecanvasobject;
    private InGameCanvas_Script ingamecanvasmanager;

    //get the ad manager
    private Ads_Manager_Script adsmanager;

    //get sound manager
    private Sound_Manager_Script soundmanager;

    #endregion

    #region Start

    void Start()
    {
    }

    #endregion

    #region Awake

    private void Awake()
    {
        // Lookups are deferred to the end of the first frame. A button press before then would hit
        // null managers.
        StartCoroutine(InitCoroutine());
    }

    //Coroutine to Colect Data
    private IEnumerator InitCoroutine()
    {
        //get the game manager
        yield return new WaitForEndOfFrame();
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();

        //get the in game canvas
        ingamecanvasobject = GameObject.FindGameObjectWithTag("InGameCanvas");
        ingamecanvasmanager = ingamecanvasobject.gameObject.GetComponent<InGameCanvas_Script>();

        // The ads and sound managers are expected on the same GameManager object as the game
        // manager.
        adsmanager = GameManagerObject.gameObject.GetComponent<Ads_Manager_Script>();
        soundmanager = GameManagerObject.gameObject.GetComponent<Sound_Manager_Script>();
    }    

    #endregion

    #region Update

    // Update is called once per frame
    void Update()
    {
    }

    #endregion

    #region OnClick

    public void OnClick()
    {
        soundmanager.PlayButtonClick();
        gamemanager.NextLevel();
    }

    #endregion    

    #region BackToMenu

    public void BackToMenu()
    {
        soundmanager.PlayButtonClick();
        gamemanager.ToMainMenu();
        // Saved progress is wiped after the menu switch is requested, so returning to the menu
        // always resets progress.
        PlayerPrefs.DeleteAll();
    }

    #endregion

    #region skiplevel
    public void skiplevel()
    {
        // The level advances straight after the ad call. Unlike the other buttons, no click sound
        // plays.
        adsmanager.ShowNonRewardAd();
        gamemanager.NextLevel();
    }
    #endregion

    #region RestartLevel
    public void RestartLevel()
    {
        //only restart if the player hasnt scored and if the dog prefab is not already playing its shake and smile animation
        if (!ingamecanvasmanager.StopFlipperSound)
        {
            // Restart is ignored while the canvas flag StopFlipperSound is set.
            gamemanager.RestartLevel();
            print("restarrrttt");
        }
    }
    #endregion

    #region OpenSELDAREX
    public void OpenSELDAREX()
    {
        Application.OpenURL("https://www.instagram.com/examplegamestudio/");
    }
    #endregion

    #region OpenTelriRix

    public void OpenTelriRix()
    {
        Application.OpenURL("https://www.instagram.com/exampledeveloper/");
    }
    #endregion

    public void endgamebutton()
    {
        // Prefs are cleared before the scene at build index 0 loads, so that scene starts with no
        // saved data.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(0);

    }

    public void OpenPrivacyPolicy()
    {
        Application.OpenURL("https://unity3d.com/legal/privacy-policy");
    }
}
