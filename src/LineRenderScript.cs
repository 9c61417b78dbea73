/*
 * Draws a line from this object to its HingeJoint2D's connectedAnchor every frame and spawns one
 * Knob at that anchor on Start; the joint is fetched with GetComponent on each use.
 */
using UnityEngine;

public class LineRenderScript : MonoBehaviour
{
    private LineRenderer myLine;

    [SerializeField]
    private GameObject Knob;

    [SerializeField]
    private Material mat;
	// Use this for initialization
	void Start ()
    {
        myLine = GetComponent<LineRenderer>();
        Instantiate(Knob, gameObject.GetComponent<HingeJoint2D>().connectedAnchor, Quaternion.identity);

        myLine.material = mat;
        myLine.numCapVertices = 90;
    }
    
    // Update is called once per frame
    void Update ()
    {

        myLine.SetPosition(0, transform.position);
        myLine.SetPosition(1, gameObject.GetComponent<HingeJoint2D>().connectedAnchor);


    }
}
