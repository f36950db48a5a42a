/*
 * Plays the game's sound clips as one-shots through a single AudioSource taken from this
 * GameObject; other scripts, such as the play button, call its Play methods. Most of them reset
 * the source volume to 1 first, so the clip plays at full volume or at its own scale.
 */
using UnityEngine;

public class Sound_Manager_Script : MonoBehaviour
{
    #region sounds
    public AudioClip BkgMusic;
    public AudioClip BallThud;
    public AudioClip FlipperMove;
    public AudioClip Winner;
    public AudioClip ButtonClick; //***NOTE ALL BUTTONS IN THE GAME USE THIS AUDIO. RESIZE NOT NEEDED
    public AudioClip DeathNoise;
    #endregion



    #region Variables
    public AudioSource source;

    public bool isMute = false;
    //bg music
    public float volumeMin; public float volumeMax;

    #endregion

    private void Start()
    {
        // Every Play method uses this source, so they depend on Start having run first.
        source = GetComponent<AudioSource>();
    }

    private void Update()
    {
        
    }

    #region BkgMusic

    public void PlayBkgMusic()
    {
        source.volume = 1;
        source.PlayOneShot(BkgMusic);
    }


    #endregion

    #region BallThud
    public void PlayBallThud()
    {
        // Leaves source.volume unchanged, so the 0.4 scale multiplies whatever volume an earlier
        // call set.
        source.PlayOneShot(BallThud,0.4f);
    }
    #endregion

    #region FlipperMove
    public void PlayFlipperMove()
    {
        source.volume = 1;
        // The volume of 1 times the 0.2 scale plays the flipper sound at 0.2.
        source.PlayOneShot(FlipperMove,0.2f);
    }
    #endregion

    #region Winner
    public void PlayWinner()
    {
        source.volume = 1;
        source.PlayOneShot(Winner);
    }
    #endregion

    #region ButtonClick
    public void PlayButtonClick()
    {
        source.volume = 1;
        source.PlayOneShot(ButtonClick);
    }
    #endregion

    #region DeathNoise
    public void PlayDeathNoise()
    {
        source.volume = 1;
        source.PlayOneShot(DeathNoise);
    }
    #endregion
}
