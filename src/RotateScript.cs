/*
 * Spins the object Speed degrees about z every frame, so turn rate depends on frame rate.
 */
using UnityEngine;

public class RotateScript : MonoBehaviour {

    public float Speed;

    private void Start()
    {
    }

    private void Update()
    {
        transform.Rotate(0, 0, Speed);
    }
}
