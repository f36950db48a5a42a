/*
 * Detects the ball entering the goal trigger, plays the win sound, then waits TimeTillNextLevel
 * seconds before clearing the manager's spawned-ball flag and loading the next level. References
 * come from the object tagged GameManager. Start sets the game manager, and the end-of-frame
 * coroutine started in Awake sets it again along with the sound manager that the trigger uses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Goal_script : MonoBehaviour
{

    /// <summary>
    /// Seconds of scaled time, since WaitForSeconds follows Time.timeScale; while PauseGame holds
    /// the scale at 0 the countdown stops.
    /// </summary>
    public float TimeTillNextLevel = 2f;

    public GameObject GameManagerObject;
    Game_Manager_Script gamemanager;

    Sound_Manager_Script soundmanager;
    /// <summary>
    /// Set on the first ball entry and never cleared here, so later entries on this object start no
    /// second countdown.
    /// </summary>
    public bool BallHasEntered;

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

    // Start is called before the first frame update
    void Start()
    {
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        
        // Only the ball's first entry counts, so one win starts one countdown.
        if (collision.gameObject.tag == "Ball" && !BallHasEntered)
        {
            soundmanager.PlayWinner();
            BallHasEntered = true;

            StartCoroutine(WaitforNextLevel());

            print ("U WIN GGEZPZ");

        }
        

    }

    

    IEnumerator WaitforNextLevel ()
    {
        yield return new WaitForSeconds(TimeTillNextLevel);

        // Cleared before loading so that the next mouse press in the new level lets Flipper_Script
        // spawn a fresh ball.
        gamemanager.Spawnedball = false;
        print("working!");
        gamemanager.NextLevel();
    }


     void OnLevelWasLoaded(int level)
     {
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();
 }
 

}
