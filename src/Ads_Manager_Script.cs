using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.Monetization;
using UnityEngine.Advertisements;

/// <summary>
/// Lives on the GameManager-tagged object, next to Game_Manager_Script, which fetches it with
/// GetComponent on its own object.
/// </summary>
public class Ads_Manager_Script : MonoBehaviour
{

    /// <summary>
    /// Set true as soon as a video is requested and cleared only by Game_Manager_Script.ResumeGame.
    /// Flipper_Script will not spawn a ball while it is true.
    /// </summary>
    public bool AddIsPlaying;

    public GameObject GameManagerObject;
    Game_Manager_Script gamemanager;

    public string gameId = "1234567";

    public string bannerPlacement = "banner";
    public string SkipableplacementId = "video";
    public string NonSkipableVideo = "NonSkipableVideo";
    public bool testMode = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Awake()
    {
        StartCoroutine(InitCoroutine());
    }

        public IEnumerator InitCoroutine()
    {
        // Waits to the end of the first frame so the GameManager-tagged object can be found before
        // it is looked up.
        yield return new WaitForEndOfFrame();

        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();

        AddIsPlaying = false;

        Monetization.Initialize(gameId, testMode);
        
        // Keeps this whole object, and every component on it, across scene loads.
        DontDestroyOnLoad(transform.gameObject);
        print("ADSinitcoroutine workiing");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void ShowBannerAdd()
    {

        // Banners use the Advertisement API while videos use Monetization. This runs again on
        // every banner request.
        Advertisement.Initialize(gameId, testMode);

        StartCoroutine(ShowBannerWhenReady());

        print("banneraddcalled");

    }

    public void HideBannerAdd()
    {

        Advertisement.Banner.Hide(false);

    }
    //The banner Adevrtisemnet loader and show to play the selected ad

    IEnumerator ShowBannerWhenReady()
    {
        // Polls every half second with no time limit until the banner placement is ready.
        while (!Advertisement.IsReady(bannerPlacement))
        {
            yield return new WaitForSeconds(0.5f);
        }
        Advertisement.Banner.Show(bannerPlacement);

        print("banneraddplaed");
    }

    //Showd and readsy to play any ads when this methed is called 
    public void ShowNonRewardAd()
    {
        StartCoroutine(ShowNonRewardAdWhenReady());

        // Set before the ad is ready, so taps made while waiting cannot spawn a ball.
        AddIsPlaying = true;
    }

    //The Delay time till the ads becom sredy to play
    IEnumerator ShowNonRewardAdWhenReady()
    {
        while (!Monetization.IsReady(SkipableplacementId))
        {
            yield return new WaitForSeconds(0.25f);
        }

        ShowAdPlacementContent ad = null;
        ad = Monetization.GetPlacementContent(SkipableplacementId) as ShowAdPlacementContent;

        if (ad != null)
        {
            // This callback is the only place that resumes the game after an ad. Every result
            // (finished, skipped or failed) resumes play.
            ad.Show(new ShowAdCallbacks { finishCallback = HandleShowResult });
        }
    }
    //What the ads will do once it has ben played and completed, regardless of the result 
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            gamemanager.ResumeGame();
            Debug.LogWarning("Reward the player");
        }
        else if (result == ShowResult.Skipped)
        {
            gamemanager.ResumeGame();
            Debug.LogWarning("The player skipped the video - DO NOT REWARD!");
        }
        else if (result == ShowResult.Failed)
        {
            gamemanager.ResumeGame();
            Debug.LogError("Video failed to show");
        }
    }

        //Showd and readsy to play any ads when this methed is called 
    public void ShowNonSkipableAd()
    {
        StartCoroutine(ShowNonSkipableAdWhenReady());

        AddIsPlaying = true;
    }

    //The Delay time till the ads becom sredy to play
    IEnumerator ShowNonSkipableAdWhenReady()
    {
        while (!Monetization.IsReady(NonSkipableVideo))
        {
            yield return new WaitForSeconds(0.25f);
        }

        ShowAdPlacementContent ad = null;
        ad = Monetization.GetPlacementContent(NonSkipableVideo) as ShowAdPlacementContent;

        if (ad != null)
        {
            // The same callback as the skippable ad, so its end resumes the game.
            ad.Show(new ShowAdCallbacks { finishCallback = HandleShowResult });
        }
    }

    /// <summary>
    /// After a scene load brings in a second AdsManager-tagged object, one of them is destroyed so
    /// only one remains.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (GameObject.FindGameObjectsWithTag("AdsManager").Length > 1)
        {
            Destroy(GameObject.FindGameObjectWithTag("AdsManager"));
        }
    }

}
