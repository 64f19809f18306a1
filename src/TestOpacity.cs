using UnityEngine;

public class TestOpacity : MonoBehaviour
{
    public spitzerControlScript spitzerControl;

    [Range(0.0f, 1.0f)]
    public float value;
    public GameObject overlay;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // For example, an angle of -90 gives 0.25. sharedMaterial changes every renderer that uses
        // this material.
        value = Mathf.Abs(spitzerControl.globalAngle / 360);
        overlay.GetComponent<Renderer>().sharedMaterial.SetFloat("_Opacity", value);
    }
}
