/*
 * Moves, turns and scales a single sphere as the camera's forward ray falls on objects tagged
 * TargetA or TargetB, and fades the matching images in or out. Update runs ShootA–C, which set one
 * flag per tag from the same ray, then FadeA and FadeB, which read those flags. A TargetC hit only
 * deselects A and drives no motion of its own. Start reads the sphere's angle, position and scale
 * once, and from then on only the Fade methods change them.
 */
using UnityEngine;
using UnityEngine.UI;

public class testsScript : MonoBehaviour
{
    [Header("Camera")]
    public Camera cam;

    [Space(10)]
    [Header("Ray Control")]
    public GameObject ray;
    public float range = 1000f;

    [Space(10)]
    public Image a_Image;
    /// <summary>
    /// Set to red in Start and copied onto a_Image on each frame A is hit; no other code changes
    /// it.
    /// </summary>
    Color currentColor;
    public Image b_Image;
    public GameObject sphere;
    bool a_Fading;
    bool b_Fading;
    bool c_Fading;
    /// <summary>
    /// Latches that keep the sphere's position easing toward A's or B's target after the ray
    /// leaves. Rotation, and for A also scale, follow only while the ray stays on the planet.
    /// </summary>
    bool actionA;
    bool actionB;

    [Space(10)]
    [Header("Planet Control")]
    [Header("Planet F")]
    public Vector3 targetAngleA = new Vector3(0, 10, 0);
    public Vector3 targetPosA = new Vector3(0, 10, 0);
    public Vector3 targetScaleA = new Vector3(5, 5, 5);

    // Target for Planet B
    [Header("Planet B")]
    public Vector3 targetAngleB = new Vector3(0, -10, 0);
    public Vector3 targetPosB = new Vector3(0, 10, 0);
    public Vector3 targetScaleB = new Vector3(5, 5, 5);

    // Target for Planet C
    [Header("Planet C")]
    public Vector3 targetAngleC = new Vector3(0, -10, 0);
    public Vector3 targetPosC = new Vector3(0, 10, 0);
    public Vector3 targetScaleC = new Vector3(5, 5, 5);

    // Target for Planet D
    [Header("Planet D")]
    public Vector3 targetAngleD = new Vector3(0, -10, 0);
    public Vector3 targetPosD = new Vector3(0, 10, 0);
    public Vector3 targetScaleD = new Vector3(5, 5, 5);

    [Header("Planet E")]
    public Vector3 targetAngleE = new Vector3(0, -10, 0);
    public Vector3 targetPosE = new Vector3(0, 10, 0);
    public Vector3 targetScaleE = new Vector3(5, 5, 5);

    // Speed of the rotation
    [Space(10)]
    [Header ("Speed")]
    public float speed = 1f;

    /// <summary>
    /// Start reads all three from the sphere, so every lerp begins from the sphere's placement in
    /// the scene.
    /// </summary>
    Vector3 currentAngle, currentPos, currentScale;

    // Start is called before the first frame update
    void Start()
    {
        // Initializing planet rotation values
        currentColor = Color.red;
        currentAngle = sphere.transform.eulerAngles;

        currentPos = sphere.transform.position;

        currentScale = sphere.transform.localScale;

        // Both images start fully faded out over 0.1 seconds.
        a_Image.CrossFadeAlpha(0, .1f, false);
        b_Image.CrossFadeAlpha(0, .1f, false);
    }

    // Update is called once per frame
    void Update()
    {
        // Shoot runs before Fade so that both Fade methods see this frame's flags.
        ShootA();
        ShootB();
        ShootC();
        FadeA();
        FadeB();
        RayScale();
    }

    void ShootA() {

        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out RaycastHit hit, range))
        {
            Debug.Log(hit.transform.name);

            if (hit.collider.tag == "TargetA") {
                a_Fading = true;
                Debug.Log("Contact made");
            }
            else
            {
                a_Fading = false;
            }
        }
        else
        {
            a_Fading = false;
            Debug.Log("No contact");
        }
    }

    void ShootB()
    {

        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out RaycastHit hit, range))
        {
            Debug.Log(hit.transform.name);

            if (hit.collider.tag == "TargetB")
            {
                b_Fading = true;
                Debug.Log("Contact made");
            }
            else
            {
                b_Fading = false;
            }
        }
        else
        {
            b_Fading = false;
            Debug.Log("No contact");
        }
    }

    void ShootC() {

        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out RaycastHit hit, range))
        {
            Debug.Log(hit.transform.name);
            if (hit.collider.tag == "TargetC")
            {
                c_Fading = true;

                Debug.Log("Contact made");
            }
            else
            {
                c_Fading = false;
            }
        }
        else
        {
            c_Fading = false;
            Debug.Log("No contact");
        }
    }
    /// <summary>
    /// Rotation and scale ease toward A's targets only on frames the ray is on A, while position
    /// keeps easing for as long as actionA holds. A hit on B or C drops the latch and hides
    /// a_Image; a miss of everything keeps both.
    /// </summary>
    void FadeA()
    {
        if (a_Fading)
        {
            actionA = true;
            a_Image.CrossFadeAlpha(1, .1f, false);

            a_Image.color = currentColor;

            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleA.x, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.y, targetAngleA.y, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.z, targetAngleA.z, Time.deltaTime * speed));
            sphere.transform.eulerAngles = currentAngle;

            currentScale = Vector3.Lerp(currentScale, targetScaleA, speed * Time.deltaTime);
            sphere.transform.localScale = currentScale;
        }

        if (actionA)
        {
            currentPos = Vector3.Lerp(currentPos, targetPosA, speed * Time.deltaTime);
            sphere.transform.position = currentPos;
        }
        if (!a_Fading)
        {
            
            if (b_Fading || c_Fading)
            {
                actionA = false;
                a_Image.CrossFadeAlpha(0, .1f, false);
            }
        }
    }

    /// <summary>
    /// Unlike FadeA, this eases rotation and position but never scale, so the sphere keeps whatever
    /// scale A last left it.
    /// </summary>
    void FadeB()
    {

        if (b_Fading)
        {
            actionB = true;
            b_Image.CrossFadeAlpha(1, .1f, false);

            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleB.x, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.y, targetAngleB.y, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.z, targetAngleB.z, Time.deltaTime * speed));
            sphere.transform.eulerAngles = currentAngle;
        }

        if (actionB)
        {
            currentPos = Vector3.Lerp(currentPos, targetPosB, speed * Time.deltaTime);
            sphere.transform.position = currentPos;
        }
        // Only a hit on A deselects B. A TargetC hit leaves actionB set and b_Image shown.
        if (!b_Fading && a_Fading)
        {
            actionB = false;
            b_Image.CrossFadeAlpha(0, .1f, false);
        }
    }

    /// <summary>
    /// For example, range 1000 gives a local scale of (0.5, 500, 0.5).
    /// </summary>
    void RayScale() {
        ray.transform.localScale = new Vector3(1, range, 1) / 2;
    }
}
