/*
 * Keeps a sound object across scene loads and destroys it once its clip has played.
 */
using UnityEngine;

public class DestroyAfterPlay : MonoBehaviour {



	void Start ()
	{
        DontDestroyOnLoad(gameObject);
        Invoke("Des", GetComponent<AudioSource>().clip.length);
	}

    void Des()
    {
        Destroy(gameObject);

    }
   
}
