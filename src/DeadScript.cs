/*
 * Kill zone: when a Player-tagged collider enters while PlayerScript.comp is false, it plays a
 * random Fail sound, destroys the player's parent object and, one second later, puts the camera
 * back at the origin and spawns PlayerPrefab where the object named Ball stood at Start.
 */
using UnityEngine;

public class DeadScript : MonoBehaviour
{
    Vector3 startPos;
    [SerializeField]
    GameObject PlayerPrefab;
    public int deads=0;
    // Use this for initialization
    void Start()
    {
        startPos = GameObject.Find("Ball").transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" && FindObjectOfType<PlayerScript>().comp == false)
        {

            // Random.Range with ints excludes the upper bound, so any index from 0 to Fail.Length
            // − 1 can be picked.
            FindObjectOfType<AudioManager>().Fail[Random.Range(0, FindObjectOfType<AudioManager>().Fail.Length)].Play();
            Destroy(col.gameObject.transform.parent.gameObject);


            Invoke("Respawn", 1);


          // deads goes 1 to 5 over the first five deaths and returns to 0 on the sixth.
          if(deads <= 4)
          {
                deads++;
            
            }
            else
            {

                if(PlayerPrefs.GetInt("PowerUps") == 0)
                { 
                
            
                
                }
                deads = 0;

            }



        }
    }
    

    void Respawn()
    {
        Camera.main.transform.position = new Vector3(0, 0, -10);
        Instantiate(PlayerPrefab, startPos, Quaternion.identity);
    }
}
