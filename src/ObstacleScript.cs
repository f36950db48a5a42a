using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleScript : MonoBehaviour
{
    #region Main Variables

    //get the game manager
    public GameObject GameManagerObject;
    private Game_Manager_Script gamemanager;

    //get sound manager
    private Sound_Manager_Script soundmanager;

    #endregion

    #region Sound Variables

    //time to wait before next sound
    public float WaitForSound = 0.5f;

    #endregion

    private bool hasEntered;

    #region Awake

    private void Awake()
    {
        // The lookups wait until the end of the first frame, so the manager fields stay null until
        // then.
        StartCoroutine(InitCoroutine());
    }

    //Coroutine to Colect Data
    private IEnumerator InitCoroutine()
    {
        //get the game manager
        yield return new WaitForEndOfFrame();
        // Needs an object tagged GameManager. Without one this returns null and the next line
        // throws.
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();
        soundmanager = GameManagerObject.gameObject.GetComponent<Sound_Manager_Script>();        
    }    

    #endregion

    private void Update()
    {
    }
}
