/*
 * Sets the TextMesh to show its grandparent object's name at font size 300, with its MeshRenderer
 * on sorting order 2 so it draws above lower orders.
 */
using UnityEngine;

public class SortingScript : MonoBehaviour
{
    private MeshRenderer myMesh;
    private TextMesh myText;

    // Use this for initialization
    void Awake()
    {
        myMesh = GetComponent<MeshRenderer>();
        myMesh.sortingOrder = 2;
        myText = GetComponent<TextMesh>();
        myText.text = transform.parent.parent.gameObject.name;
        myText.fontSize = 300;


    }

    // Update is called once per frame
    void Update()
    {

    }
}
