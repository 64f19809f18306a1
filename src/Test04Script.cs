using UnityEngine;

/// <summary>
/// Holds no logic, since both lifecycle methods are empty.
/// </summary>
public class Test04Script : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
