/*
 * Lets the player drag an obstacle after holding on it for 0.4 seconds. The press records the
 * offset between the pointer and the obstacle. While held, the obstacle follows the pointer inside
 * the xMin..xMax, yMin..yMax box, with time slowed to half and its background darkened. Releasing
 * restores normal time and the faint background.
 */
using UnityEngine;

public class ObstacleMove : MonoBehaviour
{
    [SerializeField]
    private GameObject obstacleBG;
    [SerializeField]
    private float xMin;
    [SerializeField]
    private float xMax;
    [SerializeField]
    private float yMin;
    [SerializeField]
    private float yMax;

    private bool tapped;
    private float tappedTime;
    private Vector3 grabOffset;

    // Use this for initialization
    void Start()
    {
        obstacleBG.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.15f);     
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if(hit.collider != null && hit.collider.name == this.gameObject.name)
            {
                // Counts only frames in which the ray under the pointer hits a collider with this
                // object's name, so holding elsewhere does not start the drag.
                tappedTime += Time.deltaTime;

            }
        }
      
        if (tapped && tappedTime >= 0.4f)
        {
            Time.timeScale = 0.5f;
            obstacleBG.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.4f);

            // The +10 on z matches OnMouseDown, so subtracting grabOffset keeps the grab point under
            // the pointer; grabbing 1 unit right of centre keeps the centre 1 unit left of the
            // pointer.
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition)  + new Vector3(0,0,10) - grabOffset;

            transform.position = new Vector3(Mathf.Clamp(transform.position.x, xMin, xMax), Mathf.Clamp(transform.position.y, yMin, yMax), transform.position.z);
        }
        
    }

    private void OnMouseDown()
    {
        FindObjectOfType<AudioManager>().Tap.Play();
        grabOffset = Camera.main.ScreenToWorldPoint(Input.mousePosition)  + new Vector3(0, 0, 10) - transform.position;
        tapped = true;

    }

    private void OnMouseUp()
    {
        Time.timeScale = 1;
        tapped = false;
        tappedTime = 0;
        obstacleBG.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.15f);
    }


}
