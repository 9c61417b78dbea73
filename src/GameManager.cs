/*
 * Per-scene handler for the Escape key and for the exit, loved-playing and offer canvases; every
 * close button sets timeScale back to 1. Instance is set by the first GameManager to wake and is
 * left as is by later ones.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }


    public GameObject ExitCanvas;
    public GameObject LovePlayingCanvas;
    public GameObject OfferCanvas;

    // Use this for initialization
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape opens the exit canvas and pauses time only when none of the three canvases is
            // shown; otherwise it resumes time and hides only the exit canvas, leaving the other
            // two as they are.
            if (ExitCanvas.activeSelf == false && LovePlayingCanvas.activeSelf == false && OfferCanvas.activeSelf == false)
            {
                ExitCanvas.SetActive(true);
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
                ExitCanvas.SetActive(false);
            }
        }
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            // Delete wipes all saved progress, including every unlocked level and LOCK key.
            PlayerPrefs.DeleteAll();
        }
    }

    public void btnExitYes()
    {
        Application.Quit();
    }

    public void btnExitNo()
    {
        Time.timeScale = 1;
        ExitCanvas.SetActive(false);
    }

    public void btnLovedPlayingCanvasNo()
    {
        Time.timeScale = 1;
        // Closed counts dismissals of this canvas; a missing key reads as 0, so the first close
        // stores 1.
        PlayerPrefs.SetInt("Closed", PlayerPrefs.GetInt("Closed") + 1);
        print(PlayerPrefs.GetInt("Closed"));
        LovePlayingCanvas.SetActive(false);
    }

    public void offerCanvasDisplay()
    {
        OfferCanvas.SetActive(true);
    }

    public void btnOfferCanvasNo()
    {
        Time.timeScale = 1;
        OfferCanvas.SetActive(false);
    }
}
