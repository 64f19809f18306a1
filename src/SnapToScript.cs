/*
 * Drives a VR scene each frame: the left index trigger moves the cube onto the sphere's pose, the
 * vertical input axis grows or shrinks the cube within min and max, the horizontal axis spins it,
 * and every letter is turned toward target. On each physics step, the One button toggles isActive,
 * which decides whether the seven planets turn by their matching orbitSpeed. Both the planets and
 * orbitSpeed arrays are read at indexes 0 to 6, so each needs at least seven entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnapToScript : MonoBehaviour
{
    public float scalingSpeed = 0.01f;
    public float rotateSpeed = 1f;

    public GameObject cube;
    public GameObject sphere;
    public GameObject[] planets;
    /// <summary>
    /// Degrees per second for the planet at the same index in planets.
    /// </summary>
    public float[] orbitSpeed;
    public GameObject target;
    public GameObject[] letters;

    /// <summary>
    /// Per-axis bounds for the cube's local scale; with these defaults z is clamped to 0.5 both
    /// ways, so only x and y change.
    /// </summary>
    public Vector3 min = new Vector3(0.05f, 0.05f, 0.5f);
    public Vector3 max = new Vector3(0.5f, 0.5f, 0.5f);

    bool isActive;

    // Start is called before the first frame update
    void Start()
    {
        isActive = true;
    }

    void FixedUpdate()
    {
        OrbitPlanets();
    }

    // Update is called once per frame
    void Update()
    {
        // Any trigger pressure above zero counts, and the snap repeats on every frame the trigger
        // stays held.
        if (OVRInput.Get(OVRInput.Axis1D.PrimaryIndexTrigger, OVRInput.Controller.LTouch) > 0)
        {
            SnapTo();
        }

        // Only the sign of this value is used; its size does not change the step.
        var vScale = Input.GetAxisRaw("Vertical");

        if (vScale > 0)
        {
            Vector3 scale;

            // Each frame adds scalingSpeed to every axis before clamping, so with the defaults x
            // grows from 0.05 to 0.5 in 45 frames and then holds.
            scale.x = Mathf.Clamp(cube.transform.localScale.x + scalingSpeed, min.x, max.x);
            scale.y = Mathf.Clamp(cube.transform.localScale.y + scalingSpeed, min.y, max.y);
            scale.z = Mathf.Clamp(cube.transform.localScale.z + scalingSpeed, min.z, max.z);

            cube.transform.localScale = scale;
        }

        if (vScale < 0)
        {
            Vector3 scale;

            scale.x = Mathf.Clamp(cube.transform.localScale.x - scalingSpeed, min.x, max.x);
            scale.y = Mathf.Clamp(cube.transform.localScale.y - scalingSpeed, min.y, max.y);
            scale.z = Mathf.Clamp(cube.transform.localScale.z - scalingSpeed, min.z, max.z);
            
            cube.transform.localScale = scale;
        }

        Rotate();
        LookAtPlayer();
    }

    void Rotate()
    {
        var hRotate = Input.GetAxisRaw("Horizontal");

        // Turns by rotateSpeed degrees per frame; the down axis with a positive angle gives the
        // opposite turn to the up axis.
        if (hRotate > 0)
        {
            cube.transform.Rotate(transform.TransformDirection(Vector3.up), rotateSpeed);
        }

        if (hRotate < 0)
        {
            cube.transform.Rotate(transform.TransformDirection(Vector3.down), rotateSpeed);
        }
    }

    void SnapTo()
    {
        cube.transform.SetPositionAndRotation(sphere.transform.position, sphere.transform.rotation);
    }

    void OrbitPlanets()
    {
        // GetDown reports only the press, so each press of button One flips isActive once.
        if (OVRInput.GetDown(OVRInput.Button.One))
        {
            isActive = !isActive;
        }

        if (isActive)
        {
            // Time.deltaTime inside FixedUpdate gives the fixed step, so an orbitSpeed[0] of 30
            // turns this planet about 30 degrees each second.
            planets[0].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[0] * Time.deltaTime);
            planets[1].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[1] * Time.deltaTime);
            planets[2].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[2] * Time.deltaTime);
            planets[3].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[3] * Time.deltaTime);
            planets[4].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[4] * Time.deltaTime);
            planets[5].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[5] * Time.deltaTime);
            planets[6].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[6] * Time.deltaTime);
        } else
        {
            planets[0].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[0] * Time.deltaTime * 0);
            planets[1].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[1] * Time.deltaTime * 0);
            planets[2].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[2] * Time.deltaTime * 0);
            planets[3].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[3] * Time.deltaTime * 0);
            planets[4].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[4] * Time.deltaTime * 0);
            planets[5].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[5] * Time.deltaTime * 0);
            planets[6].transform.Rotate(transform.TransformDirection(Vector3.forward), orbitSpeed[6] * Time.deltaTime * 0);
        }
    }

    void LookAtPlayer()
    {
        foreach(var x in letters)
        {
            // Points each letter's forward axis at target's world position.
            x.transform.LookAt(target.transform.position);
        }
    }

}
