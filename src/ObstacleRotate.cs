/*
 * Turns the object 180 degrees on a double tap. A first tap opens a 0.5 second window, a second
 * tap inside it rotates the object, and a window that runs out resets the count.
 */
using UnityEngine;

public class ObstacleRotate : MonoBehaviour
{
    private float click;
    private float clickTime;

    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        if (click == 1 && clickTime < 0.5)
        {
            clickTime += Time.deltaTime;
        }

        if (click == 1 && clickTime >= 0.5)
        {
            click = 0;
            clickTime = 0;
        }


        if (click == 2 && clickTime < 0.5)
        {
            click = 0;
            clickTime = 0;
            transform.Rotate(0, 0, 180);
        }

        if (click == 2 && clickTime >= 0.5)
        {
            click = 0;
            clickTime = 0;
        }

    }

    private void OnMouseDown()
    {
        FindObjectOfType<AudioManager>().Tap.Play();
        click += 1;
    }
}
