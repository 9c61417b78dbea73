/*
 * Moves the object back and forth between its start position and start plus movPos, outward at
 * upSpeed and back at downSpeed units per second. While it moves outward, it pushes a Player that
 * hits it along its own up axis with the given force.
 */
using UnityEngine;


public class MovingSpeed : MonoBehaviour
{

    public Vector3 movPos;
    private Vector3 initPos;
    private Vector3 finalPos;
    private bool moveUp;
    [SerializeField]
    private int upSpeed;
    [SerializeField]
    private int downSpeed;
    [SerializeField]
    private int force;


    private void Start()
    {
        initPos = gameObject.transform.position;
        finalPos = gameObject.transform.position + movPos;
    }
    // Update is called once per frame
    void Update()
    {
        // Exact equality works because MoveTowards lands exactly on its target, so the direction
        // flips only at the two ends.
        if (transform.position == initPos)
        {
            moveUp = true;
        }

        if (transform.position == finalPos)
        {
            moveUp = false;
        }

        if (moveUp)
        {
            transform.position = Vector3.MoveTowards(transform.position, finalPos, upSpeed * Time.deltaTime);
        }

        else
        {
            transform.position = Vector3.MoveTowards(transform.position, initPos, downSpeed * Time.deltaTime);
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player" && moveUp)
        {
            // Force is applied only during the outward move, so the return stroke never pushes.
            col.gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up * force);
        }
    }
}
