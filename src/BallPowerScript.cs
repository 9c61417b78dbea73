/*
 * Power-up ball that destroys itself after five seconds or on touching a MainCamera-tagged
 * collider; reaching a Goal-tagged trigger first plays success sounds, fires the Smoky SmokeIn
 * animation and completes the level through PlayerScript.
 */
using UnityEngine;

public class BallPowerScript : MonoBehaviour
{
    private Animator myAnim;
	// Use this for initialization
	void Start ()
	{
	    myAnim = GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>();
	    Invoke("des",5f);
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Goal" && FindObjectOfType<PlayerScript>().comp == false)
        {
            FindObjectOfType<AudioManager>().CompSound1.Play();
            FindObjectOfType<AudioManager>().Success.Play();
            myAnim.SetTrigger("SmokeIn");
            // PowerComp is set before CompleteLevel is called, so it is already true while
            // CompleteLevel runs.
            FindObjectOfType<PlayerScript>().PowerComp = true;
            FindObjectOfType<PlayerScript>().CompleteLevel();
        }
        if (col.gameObject.tag == "MainCamera")
        {
            Destroy(gameObject);
        }
    }

private void des()
    {
        Destroy(gameObject);
    }
}
