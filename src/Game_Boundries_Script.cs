/*
 * Finds the persistent game manager object by tag and takes its manager scripts from it, and keeps
 * a reference to whatever object is tagged Ball. Start sets the game and sound managers. The
 * end-of-frame coroutine started in Awake sets the game manager again and adds the ads manager.
 * Update refreshes the ball every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game_Boundries_Script : MonoBehaviour
{
    //*******************************
    //boundaries 
    //******************************* 

    public GameObject GameManagerObject;
    Game_Manager_Script gamemanager;

    Ads_Manager_Script adsmanager;

    Sound_Manager_Script soundmanager;

    GameObject Ball;



    // Start is called before the first frame update
    void Start()
    {
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();

        soundmanager = GameManagerObject.gameObject.GetComponent<Sound_Manager_Script>();

        Ball = GameObject.FindGameObjectWithTag("Ball");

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

        adsmanager = GameManagerObject.gameObject.GetComponent<Ads_Manager_Script>();

        Ball = GameObject.FindGameObjectWithTag("Ball");
    }

    // Update is called once per framess
    void Update()
    {
        // Looked up each frame because balls are created later by the spawn point; the result is
        // null while no object is tagged Ball.
        Ball = GameObject.FindGameObjectWithTag("Ball");
    }


void OnTriggerEnter2D(Collider2D collision)
    { 
    
    }

    /// <summary>
    /// After each scene load, only the game manager reference is fetched again; the sound and ads
    /// references keep their earlier values.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();
    }

    

}
