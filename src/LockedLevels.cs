/*
 * Sets a level-menu ball's look and physics from saved progress. Awake first applies the locked
 * state, then builds the key Level N from the parent's name and calls UnLockLevels. When that key
 * is 1, UnLockLevels turns collider, physics and text back on. Otherwise it shows the lock child
 * and dims the parent's two hand children.
 */
using UnityEngine;

public class LockedLevels : MonoBehaviour
{
    string levelName;
    // Use this for initialization
    void Awake()
    {
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        GetComponentInChildren<MeshRenderer>().enabled = false;

        GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f, 0.7f);
        gameObject.transform.GetChild(1).gameObject.SetActive(false);

        // Parsing normalises the name, so a parent named 07 gives Level 7; a name that is not a
        // number throws.
        levelName = "Level " + int.Parse(gameObject.transform.parent.name).ToString();

        UnLockLevels();

    }

    void UnLockLevels()
    {

        if (PlayerPrefs.GetInt(levelName) == 1)
        {
            GetComponent<CircleCollider2D>().enabled = true;

            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            GetComponentInChildren<MeshRenderer>().enabled = true;
            // An unlocked level whose LOCK key is 1, as written by ButtonManager.nextAdCallBack,
            // keeps a gray tint; the others show at full color.
            if (PlayerPrefs.GetInt("LOCK" + int.Parse(gameObject.transform.parent.name)) == 1)
            {
                GetComponent<SpriteRenderer>().color = new Color(0.6f, 0.6f, 0.6f, 0.8f);
            }
            else
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1f, 1f);
            }
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            GetComponent<CircleCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            GetComponentInChildren<MeshRenderer>().enabled = false;
            gameObject.transform.GetChild(1).gameObject.SetActive(true);


            GetComponent<SpriteRenderer>().color = new Color(0.6f, 0.6f, 0.6f, 0.8f);
            gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f, 0.9f);
            // Parent children 1 and 2 are the hands that LevelSelection fades and drops after a
            // tap.
            gameObject.transform.parent.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f, 0.9f);
            gameObject.transform.parent.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f, 0.9f);



        }

    }

}
