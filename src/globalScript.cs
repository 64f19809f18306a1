/*
 * Tilts this object around its local z axis by an angle built up from the Vertical input axis,
 * with no bounds.
 */
using UnityEngine;

public class globalScript : MonoBehaviour
{
    float angle;
    public float speed;


    void Update()
    {
        angle += Input.GetAxis("Vertical") * speed * Time.deltaTime;
        transform.localEulerAngles = new Vector3(0, 0, -angle);
    }
}
