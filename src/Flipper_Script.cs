using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Swings the bat by driving a HingeJoint2D motor: a press turns it at MotorSpeedUp and a release
/// at MotorSpeedDown.
/// </summary>
public class Flipper_Script : MonoBehaviour
{
    //*******************************
    //BAT
    //*******************************    
    //Used to change the speed of the flipper
    private HingeJoint2D Hinge;
    private JointMotor2D HingeMotor;
    /// <summary>
    /// The opposite signs give opposite directions. Both directions use MotorTorque as the maximum
    /// torque.
    /// </summary>
    public float MotorSpeedUp = -200f;
    public float MotorSpeedDown = 200f;
    public float MotorTorque = 1000f;




public GameObject GameManagerObject;
    Game_Manager_Script gamemanager;
    public GameObject InGameCanvasObj;

    InGameCanvas_Script ingamecanvas;


    Ads_Manager_Script adsmanager;

    Sound_Manager_Script soundmanager;

    //We add this so we can see if the ball is hitting the bat or not
    public GameObject NewBall;

    void Awake()
    {
        StartCoroutine(InitCoroutine());
    }

    IEnumerator InitCoroutine()
    {
        yield return new WaitForEndOfFrame();

        //This is how get the other scripts and GameObjects
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();

        adsmanager = GameManagerObject.gameObject.GetComponent<Ads_Manager_Script>();

        soundmanager = GameManagerObject.gameObject.GetComponent<Sound_Manager_Script>();

        InGameCanvasObj = GameObject.FindGameObjectWithTag("InGameCanvas");
        ingamecanvas = InGameCanvasObj.gameObject.GetComponent<InGameCanvas_Script>();


        

        //This is how we acess the seperate components on the in-game Object
        Hinge = this.gameObject.GetComponent<HingeJoint2D>();

        //This is used to see what speed this specific hinge is going at 
        HingeMotor = Hinge.motor;
        // The motor stays off until the first tap, so the bat rests under physics alone.
        Hinge.motor = HingeMotor;
        Hinge.useMotor = false;

        // A banner is requested each time a scene with a flipper initialises.
        adsmanager.ShowBannerAdd();
    }

    // Start is called before the first frame update
    void Start()
    {
        //This is how get the other scripts and GameObjects
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();

        //This is how we acess the seperate components on the in-game Object
        Hinge = this.gameObject.GetComponent<HingeJoint2D>();

        //This is used to see what speed this specific hinge is going at 
        HingeMotor = Hinge.motor;
        Hinge.motor = HingeMotor;
        Hinge.useMotor = false;


    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            //This is used to see what speed this specific hinge is going at 
            HingeMotor = Hinge.motor;
            Hinge.useMotor = true;
            HingeMotor.motorSpeed = MotorSpeedUp;
            HingeMotor.maxMotorTorque = MotorTorque;
            Hinge.motor = HingeMotor;

            // True while the skip menu is open, so taps on the menu make no flipper sound.
            if (!ingamecanvas.StopFlipperSound)
            {
                soundmanager.PlayFlipperMove();
            }

            //If we havetn spawned the ball yet then this insntiated a new one and says we have spawned one 
            if (!gamemanager.Spawnedball && !adsmanager.AddIsPlaying)
            {
                gamemanager.InsBall();
                gamemanager.Spawnedball = true;
                // Found by tag right after spawning. OnCollisionEnter2D compares against it.
                NewBall = GameObject.FindGameObjectWithTag("Ball");
                print("SpawnedBall");
            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            //This is used to see what speed this specific hinge is going at
            HingeMotor = Hinge.motor;
            Hinge.useMotor = true;
            HingeMotor.motorSpeed = MotorSpeedDown;
            HingeMotor.maxMotorTorque = MotorTorque;
            Hinge.motor = HingeMotor;
        }
    }

    void OnLevelWasLoaded(int level)
    {

        
        //This is how get the other scripts and GameObjects
        GameManagerObject = GameObject.FindGameObjectWithTag("GameManager");
        gamemanager = GameManagerObject.gameObject.GetComponent<Game_Manager_Script>();

        adsmanager = GameManagerObject.gameObject.GetComponent<Ads_Manager_Script>();
    }


    //this is used to tell is the ball actually hot the bat or not 
    void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject == NewBall)
        {
        print("ballhitbat");
        }
    }

}
