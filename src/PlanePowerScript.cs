/*
 * Plays the air-strike sound on start, then every 0.13 seconds drops a power ball from its first
 * child, pushed down and to the left. Meanwhile the plane glides toward a point offset from the
 * camera, and a falling sound plays after 1.5 seconds.
 */
using UnityEngine;

public class PlanePowerScript : MonoBehaviour
{
    public GameObject powerBall;

    // Use this for initialization
    void Start()
    {
        FindObjectOfType<AudioManager>().AirStrike.Play();
        InvokeRepeating("GeneratePowerBall", 0.2f, 0.13f);
        Invoke("BallFall", 1.5f);


    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, Camera.main.transform.position + new Vector3(8, 3.5f,9.99f), 0.08f);
    }

    private void GeneratePowerBall()
    {
        GameObject Ball = Instantiate(powerBall, this.gameObject.transform.GetChild(0).position, Quaternion.identity);

        Ball.GetComponent<Rigidbody2D>().AddForce(new Vector2(-1, -1) * 120);
    }
    private void BallFall()
    {
        FindObjectOfType<AudioManager>().BallAirFall.Play();
    }

}
