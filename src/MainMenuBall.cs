/*
 * When the menu ball enters a Goal trigger, it plays completion sounds, spawns a randomly tinted
 * effect and starts the smoke-in animation. After 0.6 seconds it triggers smoke-out and lets the
 * LevelMenu scene that MainMenuScript is holding become active.
 */
using UnityEngine;

public class MainMenuBall : MonoBehaviour
{

    public GameObject Effects;
    public Color[] myCol;
    private Animator myAnim;

    private void Start()
    {
        myAnim = GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>();
    }

    private void Update()
    {
       
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Goal")
        {
            FindObjectOfType<AudioManager>().CompSound1.Play();
            FindObjectOfType<AudioManager>().Spring.Play();
            // The colour is set on Effects itself before the copy is made, so the new copy carries
            // it.
            Effects.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startColor = myCol[UnityEngine.Random.Range(0, myCol.Length)];
            Instantiate(Effects, this.transform.position, Quaternion.identity);
            myAnim.SetTrigger("SmokeIn");
            Invoke("LoadNextScene", 0.6f);
        }

    }

    private void LoadNextScene()
    {
        myAnim.SetTrigger("SmokeOut");
        FindObjectOfType<MainMenuScript>().Masync.allowSceneActivation = true;

    }
}
