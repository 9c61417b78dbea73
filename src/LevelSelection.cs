/*
 * Sits on each level ball in the level menu. Every frame LevelCheck pans the camera toward the
 * page of the highest unlocked group of ten. A tap fades and drops the ball and its two hand
 * siblings, starts loading the level scene with activation held back, and releases it after the
 * smoke animation. It stores the tapped number in SELECTLEVEL for ButtonManager.gameAd and exposes
 * moving so ButtonManager refuses manual paging during the pan.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    GameObject[] hand;
    bool balltapped;
    float alpha = 1;

    public GameObject Effects;

    public Color[] myCol;

    AsyncOperation async;

    Animator myAnim;

    public bool moving = true;



    void Awake()
    {
        // Level 1 is always unlocked, which also gives LevelCheck's last branch a target when no
        // higher group is open.
        PlayerPrefs.SetInt("Level 1", 1);

    }
    // Use this for initialization
    void Start()
    {

        hand = new GameObject[2];

        for (int i = 0; i < hand.Length; i++)
        {
            // Parent children 1 and 2 become the hands; LockedLevels tints the same two objects
            // when the level is locked.
            hand[i] = transform.parent.GetChild(i + 1).gameObject;
        }
        moving = true;

        myAnim = GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>();


    }

    // Update is called once per frame
    void Update()
    {
        LevelCheck();


        if (balltapped == true)
        {
            // Lerp toward 0 at rate 2 per second: at deltaTime 0.02 alpha goes 1, 0.96, 0.9216 and
            // keeps shrinking toward 0 without reaching it.
            alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 2);
            for (int i = 0; i < hand.Length; i++)
            {
                hand[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
                // Switching the hands to Dynamic lets physics drop them while they fade.
                hand[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
                gameObject.transform.GetChild(0).gameObject.GetComponent<TextMesh>().color = new Color(1, 1, 1, alpha);

            }

        }






    }

    private void OnMouseDown()
    {
        FindObjectOfType<AudioManager>().CompSound1.Play();
        FindObjectOfType<AudioManager>().ButtonTap.Play();

        balltapped = true;
        Invoke("Anim", 1f);
        // Disabling the collider stops a second tap from starting another load.
        GetComponent<CircleCollider2D>().enabled = false;

        // The scene name is "Level " plus the parent's name, e.g. a parent named 12 loads Level
        // 12; int.Parse below throws if that name is not an integer.
        async = SceneManager.LoadSceneAsync("Level " + gameObject.transform.parent.gameObject.name);
        async.allowSceneActivation = false;
        PlayerPrefs.SetInt("SELECTLEVEL", int.Parse(gameObject.transform.parent.gameObject.name));

    }

    void Anim()
    {
        myAnim.SetTrigger("SmokeIn");
        // SmokeIn fires 1 s after the tap, and the scene is activated 0.7 s later, at 1.7 s.
        Invoke("LoadScene", 0.7f);
    }

    void LoadScene()
    {
        myAnim.SetTrigger("SmokeOut");
        // The scene loading since OnMouseDown appears only once this is set to true.
        async.allowSceneActivation = true;
    }

    void LevelCheck()
    {

        // Keys are tested from Level 51 down to Level 1, so the highest unlocked first level of a
        // group wins: with Level 31 set but not 41 or 51, the camera heads for 31-40. It moves
        // 0.02 units per frame, and moving turns false only when the camera equals that page's
        // position offset to z = -10.
        if (moving == true)
        {

            if (PlayerPrefs.GetInt("Level 51") == 1)
            {

                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("51-60").transform.position + new Vector3(0, 0, -10), 0.02f);
                if (Camera.main.transform.position == GameObject.Find("51-60").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;


                }

            }
            else if (PlayerPrefs.GetInt("Level 41") == 1)
            {

                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("41-50").transform.position + new Vector3(0, 0, -10), 0.02f);
                if (Camera.main.transform.position == GameObject.Find("41-50").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;


                }

            }
            else if (PlayerPrefs.GetInt("Level 31") == 1)
            {

                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("31-40").transform.position + new Vector3(0, 0, -10), 0.02f);
                if (Camera.main.transform.position == GameObject.Find("31-40").transform.position +new Vector3(0,0,-10))
                {
                    moving = false;


                }

            }
            else if (PlayerPrefs.GetInt("Level 21") == 1)
            {

                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("21-30").transform.position + new Vector3(0, 0, -10), 0.02f);
                if (Camera.main.transform.position == GameObject.Find("21-30").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;


                }

            }
            else if (PlayerPrefs.GetInt("Level 11") == 1)
            {

                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("11-20").transform.position + new Vector3(0, 0, -10), 0.02f);
                if (Camera.main.transform.position == GameObject.Find("11-20").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;


                }

            }

            else if (PlayerPrefs.GetInt("Level 1") == 1)
            {

                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("1-10").transform.position + new Vector3(0, 0, -10), 0.02f);


                if (Camera.main.transform.position == GameObject.Find("1-10").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;


                }

            }
            
        
        }
    }
}
