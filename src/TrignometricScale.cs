/*
 * Pulses the power button's scale with a sine of Time.time while enabled, so the button draws the
 * eye. PlayerScript.PowerUp disables it at 0 power-ups, and the button then stands still.
 */
using UnityEngine;

public class TrignometricScale : MonoBehaviour
{
    [SerializeField]
    private float amount = 0.1f;
    [SerializeField]
    private float speed = 5f;
    private Vector3 initScale;

    // Use this for initialization
    void Start()
    {
        initScale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale = initScale * (1 + amount * Mathf.Sin(Time.time * speed));
    }
}
