/*
 * Spins this object around its local down axis at speed degrees per second.
 */
using UnityEngine;

public class rotationScript : MonoBehaviour
{
    public float speed;

    void Update()
    {
        Rotate();
    }

    void Rotate()
    {
        transform.Rotate(Vector3.down * speed * Time.deltaTime);
    }
}
