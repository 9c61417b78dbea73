/*
 * Draws a three-point rope from this object's first child through its DistanceJoint2D's
 * connectedAnchor to its second child, refreshed every frame, and spawns one Knob at the anchor on
 * Start.
 */
using UnityEngine;

public class DistanceJointLineRender : MonoBehaviour
{
    private LineRenderer myLine;

    [SerializeField]
    private GameObject Knob;

    [SerializeField]
    private Material mat;

    private DistanceJoint2D myDis;
	// Use this for initialization
	void Start ()
    {
        myLine = GetComponent<LineRenderer>();
        myDis = GetComponent<DistanceJoint2D>();
        Instantiate(Knob, myDis.connectedAnchor, Quaternion.identity);
        myLine.material = mat;
        myLine.numCornerVertices = 90;
        myLine.numCapVertices = 90;
        // Three positions are needed so index 2 in Update is valid; the object also needs at least
        // two children for GetChild(1).
        myLine.positionCount = 3;
    }
	
	// Update is called once per frame
	void Update ()
    {
        myLine.SetPosition(0, gameObject.transform.GetChild(0).position);
	    myLine.SetPosition(1, myDis.connectedAnchor);
	    myLine.SetPosition(2, gameObject.transform.GetChild(1).position);
	}
}
