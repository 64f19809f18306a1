/*
 * Computes once at start the world rotation that points telescope at target and a fixed local 90
 * degree x tilt for cube. A coroutine then turns both by at most speed degrees per second each
 * frame until both match their goals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rotateTowardsTest : MonoBehaviour
{
    public GameObject target;
    public GameObject telescope;
    public GameObject cube;
    private Quaternion destinationPos;
    private Quaternion cubePos;
    private bool downlinkActive;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        cubePos = Quaternion.Euler(90, 0, 0);
        // Computed once, so the telescope does not follow a target that moves later.
        destinationPos = Quaternion.LookRotation(target.transform.position - telescope.transform.position, Vector3.up);

        StartCoroutine(Test());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator Test()
    {
        // RotateTowards lands exactly on the goal once it is within one step, which ends the loop;
        // with speed 0 nothing moves and the coroutine keeps running.
        while (telescope.transform.rotation != destinationPos || cube.transform.localRotation != cubePos)
        {
            cube.transform.localRotation = Quaternion.RotateTowards(cube.transform.localRotation, cubePos, speed * Time.deltaTime);
            telescope.transform.rotation = Quaternion.RotateTowards(telescope.transform.rotation, destinationPos, speed * Time.deltaTime);
            yield return null;
        }
    }
}
