using UnityEngine;

public class instantiateTest : MonoBehaviour
{
    public GameObject test;
    public Transform parent;

    // Start is called before the first frame update
    void Start()
    {
        // Spawns one copy as a child of parent.
        Instantiate(test, parent);
    }
}
