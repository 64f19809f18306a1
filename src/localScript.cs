/*
 * Tilts this object around its local x axis from the Horizontal input axis, keeping the angle near
 * -30..10.
 */
using UnityEngine;

public class localScript : MonoBehaviour
{
    float angle;
    public float speed;

    void Update()
    {
        // Clamping before the increment lets the applied angle pass a bound by one frame's step.
        angle = Mathf.Clamp(angle, -30f, 10f);
        angle += Input.GetAxis("Horizontal") * speed * Time.deltaTime;
        transform.localEulerAngles = new Vector3(-angle, 0, 0);
    }
}
