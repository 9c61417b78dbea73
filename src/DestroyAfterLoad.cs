using UnityEngine;

public class DestroyAfterLoad : MonoBehaviour
{
    public static DestroyAfterLoad TranInstance;

    void Awake()
    {
        if (TranInstance){
            DestroyImmediate(gameObject);

        }else{
            DontDestroyOnLoad(gameObject);
            TranInstance = this;

        }


    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Camera.main.transform.position + new Vector3(0, 0, 10);
    }
}
