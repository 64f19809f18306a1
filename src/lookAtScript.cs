/*
 * Each frame, turns every object in list to face the target transform.
 */
using UnityEngine;

public class lookAtScript : MonoBehaviour
{
    public GameObject[] list;
    public Transform target;

    void Update()
    {
        LookAt();
    }

    void LookAt()
    {
        foreach (GameObject obj in list)
        {
            obj.transform.LookAt(target);
        }
    }
}
