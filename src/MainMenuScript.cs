/*
 * Starts loading LevelMenu in the background with activation held back, picks a random background
 * sprite, and each frame animates the plane, court and title and fades the hint hands. Tapping the
 * ball sets balltapped, which fades the hands out and makes them fall; MainMenuBall later releases
 * the held scene through Masync. A Time.timeScale of 1 gates every tap, and opening the credits
 * sets it to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour {

    [SerializeField]
    private Sprite[] BG;
    public GameObject[] hand;
    private float alpha;
    public bool balltapped;

    /// <summary>
    /// Load of LevelMenu that stays waiting until allowSceneActivation is set true from
    /// MainMenuBall.
    /// </summary>
    public AsyncOperation Masync;
    public Vector3 PlanePos;
    public GameObject CreditsCanvas;

    private void Awake()
    {
        GameObject.FindGameObjectWithTag("BG").GetComponent<SpriteRenderer>().sprite = BG[Random.Range(0, BG.Length)];
    }

    private void Start()
    {
        Masync = SceneManager.LoadSceneAsync("LevelMenu");
        // Without this the menu would switch to LevelMenu as soon as loading finished, before the
        // ball reaches the goal.
        Masync.allowSceneActivation = false;
        FindObjectOfType<AudioManager>().AirStrikeShort.Play();
    }

    private void Update()
    {
        Animations(); 
        Buttons();

        if (balltapped)
        {
            // Frame-scaled fade toward 0: at 60 fps, deltaTime * 2 is about 0.033, so each frame
            // removes about 3% of the remaining alpha.
            alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 2f);

            for (int i = 0; i < hand.Length; i++)
            {
                hand[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
                hand[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            }
        }
        if (!balltapped)
        {
            // A fixed 5% step per frame, so the fade-in speed depends on frame rate.
            alpha = Mathf.Lerp(alpha, 1, 0.05f);
            for (int i = 0; i < hand.Length; i++)
            {
                hand[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
            }
        }
    }

    private void Buttons()
    {

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (hit.collider != null)
            {

                if (hit.collider.name == "btnPrivacyPolicy" && Time.timeScale == 1.0f)
                {
                    Application.OpenURL("https://privacy.example/policy/");
                }

                if (hit.collider.name == "btnShare" && Time.timeScale == 1.0f)
                {
                }


                // Pausing time freezes the scene behind the credits and blocks the other buttons
                // and the ball tap, which all require timeScale 1.
                if (hit.collider.name == "btnCredits" && Time.timeScale == 1.0f  && !CreditsCanvas.activeSelf)
                {
                    Time.timeScale = 0f;
                    CreditsCanvas.SetActive(true);
                }
                
            }
        }
    }

    private void Animations()
    {
        // Objects are looked up by name every frame; PowerPlane moves at most 0.15 units per frame
        // toward PlanePos, and Title closes half of its remaining gap to 0.6 scale each frame.
        GameObject.Find("PowerPlane").transform.position = Vector3.MoveTowards(GameObject.Find("PowerPlane").transform.position,PlanePos, 0.15f);
        GameObject.Find("CourtP").transform.eulerAngles = Vector3.Lerp(GameObject.Find("Court").transform.eulerAngles, new Vector3(0,0,5), 0.05f);
        GameObject.Find("Title").transform.localScale = Vector3.Lerp(GameObject.Find("Title").transform.localScale, new Vector3(0.6f, 0.6f, 0.6f), 0.5f);
    }

    private void OnMouseDown()
    {
        if (Time.timeScale == 1.0f)
        {
            balltapped = true;
            FindObjectOfType<AudioManager>().BallFall.Play();
            FindObjectOfType<AudioManager>().ButtonTap.Play();
        }
    }

}
