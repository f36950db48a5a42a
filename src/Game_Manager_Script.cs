using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent manager for the death count, scene flow, saving, and pause/resume.
/// </summary>
public class Game_Manager_Script : MonoBehaviour
{

    public bool LoadToMenu;

    //*******************************
    //Ball Instantiation
    //*******************************

    public GameObject ballprefabins;

    Ball_Spawn_Script ballspawn;

    public GameObject spawnpoint;

    //Check to make sure that the ball has been spawned in 
    public bool Spawnedball;

    Ads_Manager_Script adsmanager;



    /// <summary>
    /// Mirrors PlayerPrefs "BallDeaths". It is read at init and after every scene load. Ball_Script
    /// adds one on each lost ball, and RestartLevel saves it plus one.
    /// </summary>
    public int NumberBallRespawns;
    /// <summary>
    /// An ad plays on a spawn whose death count equals one of these values. A count of 0 never
    /// triggers an ad.
    /// </summary>
    public int HowmanyDeathsTillAdd1;
    public int HowmanyDeathsTillAdd2;
    public int HowmanyDeathsTillAdd3;


    // Start is called before the first frame update
    void Start()
    {

        //This is how we find the other script (in this case the spawnpoin) position and script. 
        spawnpoint = GameObject.FindGameObjectWithTag("SpawnPoint");
        ballspawn = spawnpoint.gameObject.GetComponent<Ball_Spawn_Script>();

        DontDestroyOnLoad(transform.gameObject);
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

        //This is how we find the other script (in this case the spawnpoin) position and script. 
        spawnpoint = GameObject.FindGameObjectWithTag("SpawnPoint");
        ballspawn = spawnpoint.gameObject.GetComponent<Ball_Spawn_Script>();

        adsmanager = this.gameObject.GetComponent<Ads_Manager_Script>();


        NumberBallRespawns = PlayerPrefs.GetInt("BallDeaths");

        
        // This must come after adsmanager is assigned, because ResumeGame writes to it. It also
        // resets timeScale to 1.
        ResumeGame();

        DontDestroyOnLoad(transform.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //*******************************
    //Scene Managment 
    //******************************* 
    public void NextLevel()
    {
       int NextSceneInt = SceneManager.GetActiveScene().buildIndex + 1;

        // Example: with 5 scenes in build settings, index 3 loads 4. At index 4, 5 is not below 5,
        // so it falls through to scene 1.
        if (SceneManager.sceneCountInBuildSettings > NextSceneInt)
        {
            // IsValid is false when that scene is not already loaded.
            if (!(SceneManager.GetSceneByBuildIndex(NextSceneInt).IsValid()))
            {
                SceneManager.LoadScene(NextSceneInt);
                // The death count is cleared only when moving on to another level. Falling back to
                // scene 1 keeps it.
                PlayerPrefs.DeleteKey("BallDeaths");

                print("There is a another scene to go to");
                return;
            }
        }

        // Build index 1 is used as the main menu.
        SceneManager.LoadScene(1);
        print("There is no more scenes, back to the main menu");
    }

    public void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

        // LoadScene finishes on the next frame, so OnLevelWasLoaded reads the value saved here.
        // For example, 2 deaths become 3.
        PlayerPrefs.SetInt("BallDeaths", (NumberBallRespawns+1));
        PlayerPrefs.Save();
    }

    public void ToMainMenu()
    {
        SceneManager.LoadScene(1); 
    }

    void OnLevelWasLoaded(int level)
    {

        spawnpoint = GameObject.FindGameObjectWithTag("SpawnPoint");
        ballspawn = spawnpoint.gameObject.GetComponent<Ball_Spawn_Script>();

        NumberBallRespawns = PlayerPrefs.GetInt("BallDeaths");

        // When a scene load brings in a second GameManager-tagged object, one of them is
        // destroyed.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
        {
            Destroy(GameObject.FindGameObjectWithTag("GameManager"));
        }
    }


    //*******************************
    //Ball Insantiation  
    //*******************************
    public void InsBall()
    {
        //This calls the InsNewBall script 
        ballspawn.InsNewBall();
        

        // Ads are shown only over carrier data or LAN. When unreachable, the spawn happens with no
        // ad.
        if ((NumberBallRespawns == HowmanyDeathsTillAdd1) && (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) && NumberBallRespawns != 0)
        {

            // Play stays frozen until an ad callback calls ResumeGame.
            PauseGame();
            adsmanager.ShowNonRewardAd();

            Debug.Log("reachable via carrier");
        }

        if ((NumberBallRespawns == HowmanyDeathsTillAdd2) && (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) && NumberBallRespawns != 0)
        {
            PauseGame();
            adsmanager.ShowNonRewardAd();
            Debug.Log("reachable via carrier");
        }


        if ((NumberBallRespawns == HowmanyDeathsTillAdd3) && (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) && NumberBallRespawns != 0)
        {

            PauseGame();
            adsmanager.ShowNonRewardAd();
            Debug.Log("reachable via carrier");
        }



        if ((NumberBallRespawns == HowmanyDeathsTillAdd1) && (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) && NumberBallRespawns != 0)
        {

            PauseGame();
            adsmanager.ShowNonRewardAd();

            Debug.Log("reachable via LAN");
        }

        if ((NumberBallRespawns == HowmanyDeathsTillAdd2) && (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) && NumberBallRespawns != 0)
        {
            PauseGame();
            adsmanager.ShowNonRewardAd();
            Debug.Log("reachable via LAN");

        }

        if ((NumberBallRespawns == HowmanyDeathsTillAdd3) && (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) && NumberBallRespawns != 0)
        {

            PauseGame();
            adsmanager.ShowNonRewardAd();
            Debug.Log("reachable via LAN");
        }
    }




    //*******************************
    //Save/Load 
    //******************************* 
    public void SaveGame()
    {
        // Stores the active build index. LoadGame loads it, and a missing key gives 0.
        PlayerPrefs.SetInt("Level", SceneManager.GetActiveScene().buildIndex);
        PlayerPrefs.Save();
        print("Game saved!");
    }

    public void LoadGame()
    {
        SceneManager.LoadScene(PlayerPrefs.GetInt("Level"));
        print("Game loaded!");
    }


    //This saves the game when the user exits the game 
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("Level", SceneManager.GetActiveScene().buildIndex);
        PlayerPrefs.Save();
        print("Game saved!");
    }


    //This saves the game when it moves to the background 
    void OnApplicationPause(bool pause)
    {
        // Runs on both going to the background and returning, because the pause flag is not
        // checked.
        PlayerPrefs.SetInt("Level", SceneManager.GetActiveScene().buildIndex);
        PlayerPrefs.Save();
        print("Game saved!");


    }


    //Pause and Resume Game 
    //call to pause the game
    public void PauseGame()
    {
        // A timeScale of 0 halts physics and any WaitForSeconds countdown.
        Time.timeScale = 0f;
    }

    //call to resume the game
    public void ResumeGame()
    {
        Time.timeScale = 1f;
        
        adsmanager.AddIsPlaying = false;
    }
}
