/*
 * Holds the game's AudioSource references, assigned in the Inspector, so other scripts can reach
 * them through FindObjectOfType<AudioManager>() and call Play; DeadScript picks one Fail entry at
 * random.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource[] ColSound;
    public AudioSource[] Fail;

    public AudioSource AirStrike;
    public AudioSource AirStrikeLong;
    public AudioSource AirStrikeShort;
    public AudioSource BallFall;
    public AudioSource BallAirFall;
    public AudioSource CompSound;
    public AudioSource Tap;
    public AudioSource Swipe;
    public AudioSource CompSound1;

    public AudioSource PowerUp;
    public AudioSource Spring;
    public AudioSource ButtonTap;
    public AudioSource Success;
}
