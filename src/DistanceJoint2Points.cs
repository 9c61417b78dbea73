/*
 * Draws a two-point rope from 0.25 units above this object to its DistanceJoint2D's
 * connectedAnchor, refreshed every frame, and spawns one Knob at that anchor on Start.
 */
using UnityEngine;

public class DistanceJoint2Points : MonoBehaviour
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
        // 90 corner and cap vertices round the line's joins and ends.
        myLine.numCornerVertices = 90;
        myLine.numCapVertices = 90;
    }
	
	// Update is called once per frame
	void Update ()
    {
        myLine.SetPosition(0, gameObject.transform.position + new Vector3(0,0.25f,0));
        myLine.SetPosition(1, myDis.connectedAnchor);
    }
}
