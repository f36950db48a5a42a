using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the SpawnPoint-tagged object. Game_Manager_Script.InsBall calls InsNewBall, and the ball
/// appears at this transform's position.
/// </summary>
public class Ball_Spawn_Script : MonoBehaviour
{

    //*******************************
    //Spawn Point 
    //*******************************

    public GameObject GameManagerObject;
    Game_Manager_Script gamemanager;

    Sound_Manager_Script soundmanager;


    // Start is called before the first frame update
    void Start()
    {
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();
    }

    void Awake()
    {
        StartCoroutine(InitCoroutine());
    }

    IEnumerator InitCoroutine()
    {
        yield return new WaitForEndOfFrame();

        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();
        

        soundmanager = GameManagerObject.gameObject.GetComponent<Sound_Manager_Script>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //INSTANTIATES A NEW BALL IN THE CORRECT PLACE 
    public void InsNewBall()
    {
        // The prefab is read from the persistent game manager, so it only needs to be set there.
        Instantiate(gamemanager.ballprefabins, transform.position, Quaternion.identity);
        
        //Marks that we have spawned the ball 
        gamemanager.Spawnedball = true;
    }
    /// <summary>
    /// The game manager survives scene loads and duplicates are destroyed, so the reference is
    /// looked up again after each load.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();
    }
}
