/*
 * Opens each level with the camera at (xMax, yMin), waits one second, then glides it to the origin
 * at Speed units per second, and afterwards follows the object named Circle512X512 clamped to the
 * xMin–xMax and yMin–yMax box. canMove becomes true only once the camera sits exactly at (0, 0,
 * -10), which ends the glide and starts the follow; the target is looked up by name every frame.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField]
    private float xMax, yMax, xMin, yMin;

    [SerializeField]
    private float Speed=5f;
    private GameObject target;

    bool canMove;
    bool wait;

    void Awake() {
        transform.position = new Vector3(xMax, yMin, -10);
        
    }

    // Use this for initialization
    void Start()
    {
        Invoke("CamMove", 1f);
    }

    // Update is called once per frame
    void Update()
    {

        target = GameObject.Find("Circle512X512");
        

    }

    void LateUpdate()
    {



      
            if (!canMove && wait)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, 0, -10), Speed * Time.deltaTime);
        }

            if (target != null && canMove)
            {
            this.transform.position = new Vector3(Mathf.Clamp(target.transform.position.x, xMin, xMax), Mathf.Clamp(target.transform.position.y, yMin, yMax), this.transform.position.z);

        }

            if (transform.position == new Vector3(0, 0, -10))
            {
                canMove = true;
            }

    }

    void CamMove()
    {

        wait = true;



    }
}
