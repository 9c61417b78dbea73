using UnityEngine;

public class DestroyParticle : MonoBehaviour
{
    private ParticleSystem part;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(GetComponent<ParticleSystem>().isPlaying== true)
        {
            return;

        }
        Destroy(gameObject);
	}
}
