using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ball_Script : MonoBehaviour {

    public GameObject GameManagerObject;
    private Game_Manager_Script gamemanager;
    private Ads_Manager_Script adsmanager;
    private Sound_Manager_Script soundmanager;

    private bool HasHit;
    private bool HasDied;


    [SerializeField]
    private GameObject[] Boundries;

    // Use this for initialization
    void Start () {

        // This needs an object tagged GameManager in the scene, or the next lines throw.
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();
        soundmanager = GameManagerObject.gameObject.GetComponent<Sound_Manager_Script>();

        // This replaces whatever was assigned in the Inspector.
        Boundries = GameObject.FindGameObjectsWithTag("Boundries");
	}
	
	// Update is called once per frame
	void Update () {
	}
    // sound effect collision

    void OnCollisionEnter2D (Collision2D collision)
    {
        //sound manager is here and if the ball collides with the flippers, play single sound effect for that.

        if (!HasHit && collision.gameObject.tag != "Boundries")
        {
            // This keeps the thud to one play until WaitSound clears the flag on a later frame,
            // even if several contacts arrive together.
            HasHit = true;
            soundmanager.PlayBallThud();
            StartCoroutine(WaitSound());
            print("hit the fucking flipper");
        }
        
        // This is a separate check, so a boundary hit never plays the thud. HasDied keeps it to one
        // death, even when two boundaries are touched in the same frame.
        if (!HasDied && collision.gameObject.tag == "Boundries")
        {
            HasDied = true;
            soundmanager.PlayDeathNoise();
            StartCoroutine(DestroyBall());
            print("SSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS");
        }
    }

    IEnumerator WaitSound()
    {
        yield return new WaitForSeconds(0f);
        HasHit = false;
    }

    IEnumerator DestroyBall()
    {
        yield return new WaitForEndOfFrame();
        Destroy(gameObject);
        // Destroy takes effect at the end of the frame, so these lines still run. Each lost ball
        // adds one to the respawn count.
        gamemanager.Spawnedball = false;
        gamemanager.NumberBallRespawns = gamemanager.NumberBallRespawns + 1;
        print("Balls out of bnounds dickhead");
    }


}
