/*
 * Drives the level's ball. On start it creates GameManager and the smoke transition if the scene
 * lacks them, marks the level as reached, refreshes the power-up button and grants milestone
 * power-ups. Tapping the ball fades out the hint hands and lets them fall. Reaching the goal
 * spawns effects, unlocks the next level and begins a held load of the next build index, which
 * LoadNextScene releases after smoke-out. Triggers also flip gravity or move the ball to a
 * matching Red hat, and collisions play throttled sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{
    public GameObject[] hand;
    public GameObject Effects;
    private GameObject EffectPos;
    public bool balltapped;
    /// <summary>
    /// Set when the goal is reached; while it is true, Update darkens every BG-tagged sprite.
    /// </summary>
    public bool comp;
    private Rigidbody2D myRig;
    public Color[] myCol;
    [SerializeField]
    private int nextSceneLoadTime = 3;
    /// <summary>
    /// Hand fade level; once it drops to 0.1 or below, the hands are deactivated.
    /// </summary>
    private float alpha = 1;
    private float BGcolor = 1;

    private GameObject RedHat;
    private string red;
    private AsyncOperation async;
    public GameObject SmokyTran;

    public GameObject GameManager;

    /// <summary>
    /// When true, CompleteLevel uses the short 0.8 second delay and skips the falling particles.
    /// </summary>
    public bool PowerComp;
    private bool ObsTouched;

    private Text PowerUpText;
    private GameObject PowerUpButton;

    // Use this for initialization

    private void Start()
    {
        if (GameObject.Find("GameManager") == null)
        {
            Instantiate(GameManager, new Vector3(0, 0, 0), Quaternion.identity);
        }

        myRig = GetComponent<Rigidbody2D>();
        comp = false;
        PowerComp = false;
        EffectPos = GameObject.FindGameObjectWithTag("Goal");
        // Stores 1 under the scene's name; LovePlaying reads these keys, such as "Level 8", to
        // tell which levels were reached.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);
        LovePlaying();

        if (GameObject.Find("SmokyTran") == null)
        {
            Instantiate(SmokyTran, new Vector3(0, 0, 0), Quaternion.identity);
        }

        PowerUpButton = GameObject.Find("btnPower");
        PowerUpText = GameObject.Find("PowerUpsText").GetComponent<Text>();
        PowerUp();


        // FirstPower works as a milestone counter: each gift applies only in its level and only
        // when the counter equals the previous step, so each is granted once. For example, Level 1
        // with FirstPower 0 adds 20 power-ups and sets it to 1; Level 11 then adds 1 and sets it
        // to 2.
        if (SceneManager.GetActiveScene().name == "Level 1" && PlayerPrefs.GetInt("FirstPower") == 0)
        {
            PlayerPrefs.SetInt("FirstPower", 1);
            PlayerPrefs.SetInt("PowerUps", PlayerPrefs.GetInt("PowerUps") + 20);
            // Refreshes the button so it reflects the new count.
            FindObjectOfType<PlayerScript>().PowerUp();
        }

        else if (SceneManager.GetActiveScene().name == "Level 11" && PlayerPrefs.GetInt("FirstPower") == 1)
        {
            PlayerPrefs.SetInt("FirstPower", 2);
            PlayerPrefs.SetInt("PowerUps", PlayerPrefs.GetInt("PowerUps") + 1);
            FindObjectOfType<PlayerScript>().PowerUp();
        }

        else if (SceneManager.GetActiveScene().name == "Level 21" && PlayerPrefs.GetInt("FirstPower") == 2)
        {
            PlayerPrefs.SetInt("FirstPower", 3);
            PlayerPrefs.SetInt("PowerUps", PlayerPrefs.GetInt("PowerUps") + 1);
            FindObjectOfType<PlayerScript>().PowerUp();
        }

        else if (SceneManager.GetActiveScene().name == "Level 31" && PlayerPrefs.GetInt("FirstPower") == 3)
        {
            PlayerPrefs.SetInt("FirstPower", 4);
            PlayerPrefs.SetInt("PowerUps", PlayerPrefs.GetInt("PowerUps") + 1);
            FindObjectOfType<PlayerScript>().PowerUp();
        }

        else if (SceneManager.GetActiveScene().name == "Level 41" && PlayerPrefs.GetInt("FirstPower") == 4)
        {
            PlayerPrefs.SetInt("FirstPower", 5);
            PlayerPrefs.SetInt("PowerUps", PlayerPrefs.GetInt("PowerUps") + 1);
            FindObjectOfType<PlayerScript>().PowerUp();
        }

        else if (SceneManager.GetActiveScene().name == "Level 51" && PlayerPrefs.GetInt("FirstPower") == 5)
        {
            PlayerPrefs.SetInt("FirstPower", 6);
            PlayerPrefs.SetInt("PowerUps", PlayerPrefs.GetInt("PowerUps") + 1);
            FindObjectOfType<PlayerScript>().PowerUp();
        }
    }

    /// <summary>
    /// Clears the counter text, then at 0 power-ups disables the button and its TrignometricScale
    /// and dims the label to half alpha; any other count enables them at full opacity.
    /// </summary>
    public void PowerUp()
    {
        PowerUpText.text = string.Empty;

        if (PlayerPrefs.GetInt("PowerUps") == 0)
        {
            PowerUpButton.GetComponent<Button>().interactable = false;
            PowerUpButton.GetComponent<TrignometricScale>().enabled = false;
            PowerUpButton.GetComponentInChildren<Text>().color = new Color(1, 1, 0, 0.5f);
        }

        else
        {
            PowerUpButton.GetComponent<Button>().interactable = true;
            PowerUpButton.GetComponent<TrignometricScale>().enabled = true;
            PowerUpButton.GetComponentInChildren<Text>().color = new Color(1, 1, 0, 1f);
        }
    }

    /// <summary>
    /// Shows LovePlayingCanvas at milestone levels, and the value of Closed picks which check can
    /// pass: Level 8 needs Closed 0, Level 15 needs 1, and so on up to Level 51 with 5. From Level
    /// 15 on, MoreGames and Rate Us must also still be 0.
    /// </summary>
    private void LovePlaying()
    {
        if (PlayerPrefs.GetInt("Level 8") == 1 && PlayerPrefs.GetInt("Closed") == 0)
        {
            FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level 15") == 1 && PlayerPrefs.GetInt("MoreGames") == 0 && PlayerPrefs.GetInt("Rate Us") == 0 && PlayerPrefs.GetInt("Closed") == 1)
        {
            FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level 21") == 1 && PlayerPrefs.GetInt("MoreGames") == 0 && PlayerPrefs.GetInt("Rate Us") == 0 && PlayerPrefs.GetInt("Closed") == 2)
        {
            FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level 31") == 1 && PlayerPrefs.GetInt("MoreGames") == 0 && PlayerPrefs.GetInt("Rate Us") == 0 && PlayerPrefs.GetInt("Closed") == 3)
        {
            FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level 42") == 1 && PlayerPrefs.GetInt("MoreGames") == 0 && PlayerPrefs.GetInt("Rate Us") == 0 && PlayerPrefs.GetInt("Closed") == 4)
        {
            FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level 51") == 1 && PlayerPrefs.GetInt("MoreGames") == 0 && PlayerPrefs.GetInt("Rate Us") == 0 && PlayerPrefs.GetInt("Closed") == 5)
        {
            FindObjectOfType<GameManager>().LovePlayingCanvas.SetActive(true);
        }

    }

    private void OnMouseDown()
    {
        balltapped = true;
        comp = false;
        FindObjectOfType<AudioManager>().BallFall.Play();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Goal" && comp == false)
        {
            CompleteLevel();
            FindObjectOfType<AudioManager>().CompSound.Play();
            FindObjectOfType<AudioManager>().CompSound1.Play();
            FindObjectOfType<AudioManager>().Success.Play();
        }

        if (col.gameObject.tag == "Gravity")
        {
            // Negating the scale makes each Gravity trigger flip the fall direction; entering two
            // in a row restores it.
            myRig.gravityScale = myRig.gravityScale * -1;
        }
        if (col.gameObject.tag == "Hat")
        {
            // Substring(9) keeps the parent's name from the tenth character on, so the name needs
            // at least 9 characters. That suffix picks the object named "Red hat" plus the suffix,
            // and the ball is moved to its position.
            red = col.gameObject.transform.parent.name.Substring(9);
            RedHat = GameObject.Find("Red hat" + red);
            transform.position = RedHat.transform.position;
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        // ObsTouched throttles sounds: after a plain obstacle hit the next sound can play 0.3
        // seconds later, and after a GoalChild hit 1 second later.
        if (col.collider.tag == "Untagged" && ObsTouched == false)
        {
            FindObjectOfType<AudioManager>().ColSound[Random.Range(0, FindObjectOfType<AudioManager>().ColSound.Length)].Play();
            ObsTouched = true;
            Invoke("ResetObsTouched", 0.3f);
        }


        if (col.collider.tag == "GoalChild" && ObsTouched == false)
        {
            FindObjectOfType<AudioManager>().Spring.Play();
            ObsTouched = true;
            Invoke("ResetObsTouched", 1f);
        }
    }

    private void ResetObsTouched()
    {
        ObsTouched = false;
    }


    // Update is called once per frame
    void Update()
    {
        if (balltapped)
        {
            alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 2f);

            for (int i = 0; i < hand.Length; i++)
            {
                hand[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
                // Switching the hands to Dynamic hands them over to gravity.
                hand[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            }
        }

        if (alpha <= 0.1)
        {
            for (int i = 0; i < hand.Length; i++)
            {
                hand[i].SetActive(false);
            }
        }

        if (comp)
        {
            // BGcolor eases from 1 toward 0.4; at 60 fps, deltaTime * 3 is 0.05, so each frame
            // covers 5% of the remaining gap and backgrounds dim to 40% brightness.
            BGcolor = Mathf.Lerp(BGcolor, 0.4f, Time.deltaTime * 3);
            GameObject[] BG = GameObject.FindGameObjectsWithTag("BG");


            for (int b = 0; b < BG.Length; b++)
            {
               
                BG[b].GetComponent<SpriteRenderer>().color = new Color(BGcolor, BGcolor, BGcolor, 1);
            }
        }


    }

    private void LoadNextScene()
    {
        GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>().SetTrigger("SmokeOut");
        Debug.Log(SceneManager.GetActiveScene().name + " Displayed");
        // Lets the held load complete and replace the current scene; the last level holds none.
        if (async != null)
        {
            async.allowSceneActivation = true;
        }
    }

    public void CompleteLevel()
    {
        Effects.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startColor = myCol[UnityEngine.Random.Range(0, myCol.Length)];
        Instantiate(Effects, EffectPos.transform.position, Quaternion.identity);
        comp = true;

        // Clears the lock key numbered one below the build index; for example, build index 5
        // writes 0 to "LOCK4".
        PlayerPrefs.SetInt("LOCK" + (SceneManager.GetActiveScene().buildIndex - 1), 0);
        int buildIndex = SceneManager.GetActiveScene().buildIndex; 

        // Starts the held load only when a next build index exists; with 12 scenes, index 10 loads
        // 11, while index 11, the last, loads nothing.
        if (buildIndex + 1 < SceneManager.sceneCountInBuildSettings)
        {
            PlayerPrefs.SetInt("SELECTLEVEL", buildIndex + 1);
            async = SceneManager.LoadSceneAsync(buildIndex + 1);
            async.allowSceneActivation = false;
            Debug.Log(SceneManager.GetActiveScene().name + " Loaded in Asynchro");
        }
        else
        {

            Debug.Log("Load the Next Scene in Build Settings");
        }

        // With PowerComp the switch comes after 0.8 seconds; otherwise it comes after
        // nextSceneLoadTime seconds (3 by default), during which particles spawn every 0.1
        // seconds, about 30 times.
        if (PowerComp)
        {
            Invoke("LoadNextScene", 0.8f);
        }

        else
        {
            Invoke("LoadNextScene", nextSceneLoadTime);
            InvokeRepeating("GenerateParticles", 0f, 0.1f);
        }

    }

    private void GenerateParticles()
    {
        // Spawns an effect copy below the camera centre at a random x within ±2.5, stretched tall
        // with a y scale of 50 to 89, drawn at sorting order -15, with a random colour from myCol.
        GameObject Particle = Instantiate(Effects, Camera.main.transform.position + new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), -5, 10), Quaternion.identity);
        Particle.transform.localScale = new Vector3(10, UnityEngine.Random.Range(50, 90), 1);
        Particle.transform.GetChild(0).gameObject.GetComponent<ParticleSystemRenderer>().sortingOrder = -15;
        Particle.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startColor = myCol[UnityEngine.Random.Range(0, myCol.Length)];
    }
}
