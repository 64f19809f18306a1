/*
 * Each frame, five rays are cast from the camera along its forward direction, one per tag TargetA
 * to TargetE, and each sets that planet's fading flag when the first collider hit carries its tag.
 * The Fade methods then turn those flags into a target color for each ring and planet sphere, fade
 * the matching map text in or out, and ease the three stat images toward the selected planet's
 * position, angle and scale. All five Fade methods share currentPos, currentAngle and
 * currentScale, so switching planets animates from wherever the previous one left the images.
 * Start must run first to set colors, hide the texts and read the images' starting transforms.
 * Every array is indexed 0 to 4 in the order A to E.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaycastScriptOneController : MonoBehaviour
{

    //Camera
    [Header("Camera")]
    public GameObject cam;

    // UI Color
    [Header("UI Color")]

    public Color colorOne;
    /// <summary>
    /// colorOne is the resting color set in Start and restored when another planet is targeted;
    /// colorTwo marks the planet under the ray.
    /// </summary>
    public Color colorTwo;

    // Images

    [Header("Rings + Planet Spheres")]

    public Image[] ringRenderer;
    /// <summary>
    /// The Fade methods index ringRenderer, planetRenderer and planetText directly at 0 to 4, so
    /// each array needs at least five entries in the same planet order.
    /// </summary>
    public MeshRenderer[] planetRenderer;

//Text

    [Header("Map Text")]
    public Text[] planetText;

    // Raycast

    [Header("Ray Control")]
    public float range = 1000;

    // Transform values in Back end
    [Header("Planet Stats")]
    public GameObject sizeImage;
    /// <summary>
    /// Each image carries one animated value shared by all planets: sizeImage its scale,
    /// densityImage its rotation and illImage its local position.
    /// </summary>
    public GameObject densityImage;
    public GameObject illImage;

    /// <summary>
    /// These flags are rewritten every frame by the Shoot methods, and at most one is true because
    /// a single hit has a single tag.
    /// </summary>
    bool a_Fading;
    bool b_Fading;
    bool c_Fading;
    bool d_Fading;
    bool e_Fading;

    /// <summary>
    /// Once set, an action flag stays true after the ray moves away and is cleared only when a
    /// different planet's fading flag turns true.
    /// </summary>
    bool a_Action;
    bool b_Action;
    bool c_Action;
    bool d_Action;
    bool e_Action;

    /// <summary>
    /// This holds the color each ring and sphere is easing toward; the red entries are replaced in
    /// Start before the first Update.
    /// </summary>
    private Color[] currentColor = new Color[]{Color.red, Color.red, Color.red, Color.red, Color.red};

    [Header("Planet F")]
    public Vector3 targetAngleA = new Vector3(0, 0, -1.6f);
    /// <summary>
    /// FadeA uses these targets for index 0, and the angle is in degrees.
    /// </summary>
    public Vector3 targetPosA = new Vector3(0, -288.5f, 0);
    public Vector3 targetScaleA = new Vector3(1.05f, 1.05f, 1.05f);
    /// <summary>
    /// The Fade methods read and write these values in turn, so a new target is approached from the
    /// values the last active planet reached.
    /// </summary>
    Vector3 currentAngle;
    Vector3 currentPos;
    Vector3 currentScale;

    [Header("Planet B")]
    public Vector3 targetAngleB = new Vector3(0, 0, 7.4f);
    public Vector3 targetPosB = new Vector3(0, -26.9f, 0);
    public Vector3 targetScaleB = new Vector3(1.12f, 1.12f, 1.12f);

    [Header("Planet C")]
    public Vector3 targetAngleC = new Vector3(0, 0, -8.3f);
    public Vector3 targetPosC = new Vector3(0, -95.2f, 0);
    public Vector3 targetScaleC = new Vector3(1.1f, 1.1f, 1.1f);

    [Header("Planet D")]
    public Vector3 targetAngleD = new Vector3(0, 0, 18.4f);
    public Vector3 targetPosD = new Vector3(0, -169.5f, 0);
    public Vector3 targetScaleD = new Vector3(0.78f, 0.78f, 0.78f);

    [Header("Planet E")]
    public Vector3 targetAngleE = new Vector3(0, 0, -22.4f);
    public Vector3 targetPosE = new Vector3(0, -228.9f, 0);
    public Vector3 targetScaleE = new Vector3(0.91f, 0.91f, 0.91f);

    // Lerp transition time

    [Header("Transition Speed")]
    public float speed = 1;

    void Start()
    {
        // Start rings and planets as color one

        foreach(Image r_R in ringRenderer)
		{
            r_R.color = colorOne;
		}
        foreach(MeshRenderer r_P in planetRenderer)
        {
            r_P.material.color = colorOne;
        }

        // Start map text as hidden

        foreach(Text t_T in planetText)
        {
            // SetAlpha hides the text immediately with no tween, so the later CrossFadeAlpha calls
            // fade in from zero.
            t_T.canvasRenderer.SetAlpha(0.0f);
        }

        // Current color - lerp color between to
        currentColor[0] = colorOne;
        // Because both the stored target and the starting color are colorOne, Color.Lerp leaves
        // every ring unchanged until a planet is targeted.
        currentColor[1] = colorOne;
        currentColor[2] = colorOne;
        currentColor[3] = colorOne;
        currentColor[4] = colorOne;

        // backend trade
        currentAngle = densityImage.transform.localEulerAngles;
        // The values are read from the scene so easing starts from the images' current placement.
        // localEulerAngles returns 0 to 360, so a z of -1.6 reads as 358.4, and the LerpAngle
        // calls cross that wrap the short way.
        currentPos = illImage.transform.localPosition;
        currentScale = sizeImage.transform.localScale;

    }

    void Update()
    {
        // The Shoot methods run first so the Fade methods act on this frame's ray result.
        ShootA();
        ShootB();
        ShootC();
        ShootD();
        ShootE();

        // When the selection switches, the old and the new planet's action blocks each run once in
        // A-to-E order before the old flag is cleared.
        FadeA();
        FadeB();
        FadeC();
        FadeD();
        FadeE();
    }

    void FadeA()
    {
        // rings and planets turn color 2, text fade in
        if (a_Fading)
        {
            a_Action = true;
            currentColor[0] = colorTwo;
            // The CrossFadeAlpha duration is in seconds. speed * Time.deltaTime is about one frame
            // (0.016 s at speed 1 and 60 fps), so the text appears almost at once, and the call
            // repeats while the flag holds.
            planetText[0].CrossFadeAlpha(1.0f, speed * Time.deltaTime, false);
           
        }

        // back end trade
        if (a_Action)
        {
            // Each frame closes a fraction speed * deltaTime of the remaining gap, which gives an
            // ease-out. For example, from y 0 toward -288.5 with a t of 0.016, the first frame
            // moves to -4.616 and the value only nears the target.
            currentPos = Vector3.Lerp(currentPos, targetPosA, speed * Time.deltaTime);
            illImage.transform.localPosition = currentPos;
            // LerpAngle is applied to each axis separately so an angle near 360 eases toward a
            // small or negative target without spinning the long way.
            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleA.x, Time.deltaTime * speed), Mathf.LerpAngle(currentAngle.y, targetAngleA.y, Time.deltaTime * speed), Mathf.LerpAngle(currentAngle.z, targetAngleA.z, Time.deltaTime * speed));
            densityImage.transform.localEulerAngles = currentAngle;
            currentScale = Vector3.Lerp(currentScale, targetScaleA, speed * Time.deltaTime);
            sizeImage.transform.localScale = currentScale;
        }

        // rings and planets turn to color 1, text fade out
        if (!a_Fading)
        {
            // Clearing requires another planet to be targeted. An untagged hit or empty space sets
            // no flag, so the highlight, the text and the stat values stay on the last planet.
            if (b_Fading || c_Fading || d_Fading || e_Fading)
            {
                a_Action = false;
                currentColor[0] = colorOne;
                planetText[0].CrossFadeAlpha(0.0f, speed * Time.deltaTime, false);

            }
        }

        // These color blends run every frame whatever the flags are, easing by the same factor
        // toward currentColor[0].
        ringRenderer[0].color = Color.Lerp(ringRenderer[0].color, currentColor[0], speed * Time.deltaTime);
        planetRenderer[0].material.color = Color.Lerp(planetRenderer[0].material.color, currentColor[0], speed * Time.deltaTime);
    }
    /// <summary>
    /// FadeB repeats the FadeA steps for index 1 and the B targets, and is cleared when A, C, D or
    /// E is targeted.
    /// </summary>
    void FadeB()
    {
        if (b_Fading)
        {
            b_Action = true;
            currentColor[1] = colorTwo;
            planetText[1].CrossFadeAlpha(1.0f, speed * Time.deltaTime, false);

        }


        if (b_Action)
        {
            currentPos = Vector3.Lerp(currentPos, targetPosB, speed * Time.deltaTime);
            illImage.transform.localPosition = currentPos;
            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleB.x, Time.deltaTime * speed), Mathf.LerpAngle(currentAngle.y, targetAngleB.y, Time.deltaTime * speed), Mathf.LerpAngle(currentAngle.z, targetAngleB.z, Time.deltaTime * speed));
            densityImage.transform.localEulerAngles = currentAngle;
            currentScale = Vector3.Lerp(currentScale, targetScaleB, speed * Time.deltaTime);
            sizeImage.transform.localScale = currentScale;
        }
        if (!b_Fading)
        {
            if (a_Fading || c_Fading || d_Fading || e_Fading)
            {
                b_Action = false;
                currentColor[1] = colorOne;
                planetText[1].CrossFadeAlpha(0.0f, speed * Time.deltaTime, false);

            }
        }

        ringRenderer[1].color = Color.Lerp(ringRenderer[1].color, currentColor[1], speed * Time.deltaTime);
        planetRenderer[1].material.color = Color.Lerp(planetRenderer[1].material.color, currentColor[1], speed * Time.deltaTime);
    }
    /// <summary>
    /// FadeC repeats the steps for index 2 and the C targets.
    /// </summary>
    void FadeC()
    {
        if (c_Fading)
        {
            c_Action = true;
            currentColor[2] = colorTwo;
            planetText[2].CrossFadeAlpha(1.0f, speed * Time.deltaTime, false);

        }

        if (c_Action)
        {
            currentPos = Vector3.Lerp(currentPos, targetPosC, speed * Time.deltaTime);
            illImage.transform.localPosition = currentPos;
            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleC.x, Time.deltaTime * speed), Mathf.LerpAngle(currentAngle.y, targetAngleC.y, Time.deltaTime * speed), Mathf.LerpAngle(currentAngle.z, targetAngleC.z, Time.deltaTime * speed));
            densityImage.transform.localEulerAngles = currentAngle;
            currentScale = Vector3.Lerp(currentScale, targetScaleC, speed * Time.deltaTime);
            sizeImage.transform.localScale = currentScale;
        }
        if (!c_Fading)
        {
            if (a_Fading || b_Fading || d_Fading || e_Fading)
            {
                c_Action = false;
                currentColor[2] = colorOne;
                planetText[2].CrossFadeAlpha(0.0f, speed * Time.deltaTime, false);

            }
        }

        ringRenderer[2].color = Color.Lerp(ringRenderer[2].color, currentColor[2], speed * Time.deltaTime);
        planetRenderer[2].material.color = Color.Lerp(planetRenderer[2].material.color, currentColor[2], speed * Time.deltaTime);
    }
    /// <summary>
    /// FadeD repeats the steps for index 3 and the D targets.
    /// </summary>
    void FadeD() {
        if (d_Fading)
        {
            d_Action = true;
            currentColor[3] = colorTwo;
            planetText[3].CrossFadeAlpha(1.0f, speed * Time.deltaTime, false);

        }
        if (d_Action)
        {
            currentPos = Vector3.Lerp(currentPos, targetPosD, speed * Time.deltaTime);
            illImage.transform.localPosition = currentPos;
            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleD.x, Time.deltaTime * speed), Mathf.LerpAngle(currentAngle.y, targetAngleD.y, Time.deltaTime * speed), Mathf.LerpAngle(currentAngle.z, targetAngleD.z, Time.deltaTime * speed));
            densityImage.transform.localEulerAngles = currentAngle;
            currentScale = Vector3.Lerp(currentScale, targetScaleD, speed * Time.deltaTime);
            sizeImage.transform.localScale = currentScale;
        }
        if (!d_Fading)
        {
            if (a_Fading || b_Fading || c_Fading || e_Fading)
            {
                d_Action = false;
                currentColor[3] = colorOne;
                planetText[3].CrossFadeAlpha(0.0f, speed * Time.deltaTime, false);

            }
        }

        ringRenderer[3].color = Color.Lerp(ringRenderer[3].color, currentColor[3], speed * Time.deltaTime);
        planetRenderer[3].material.color = Color.Lerp(planetRenderer[3].material.color, currentColor[3], speed * Time.deltaTime);
    }

    /// <summary>
    /// FadeE repeats the steps for index 4 and the E targets, and runs last, so in a switching
    /// frame its easing step is applied after the others.
    /// </summary>
    void FadeE()
    {
        if (e_Fading)
        {
            e_Action = true;
            currentColor[4] = colorTwo;
            planetText[4].CrossFadeAlpha(1.0f, speed * Time.deltaTime, false);

        }

        if (e_Action)
        {
            currentPos = Vector3.Lerp(currentPos, targetPosE, speed * Time.deltaTime);
            illImage.transform.localPosition = currentPos;
            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleE.x, Time.deltaTime * speed), Mathf.LerpAngle(currentAngle.y, targetAngleE.y, Time.deltaTime * speed), Mathf.LerpAngle(currentAngle.z, targetAngleE.z, Time.deltaTime * speed));
            densityImage.transform.localEulerAngles = currentAngle;
            currentScale = Vector3.Lerp(currentScale, targetScaleE, speed * Time.deltaTime);
            sizeImage.transform.localScale = currentScale;
        }

        if (!e_Fading)
        {
            if (a_Fading || b_Fading || c_Fading || d_Fading)
            {
                e_Action = false;
                currentColor[4] = colorOne;
                planetText[4].CrossFadeAlpha(0.0f, speed * Time.deltaTime, false);

            }
        }

        ringRenderer[4].color = Color.Lerp(ringRenderer[4].color, currentColor[4], speed * Time.deltaTime);
        planetRenderer[4].material.color = Color.Lerp(planetRenderer[4].material.color, currentColor[4], speed * Time.deltaTime);
    }

    
    void ShootA()
    {
        RaycastHit hit;
        // Physics.Raycast reports the nearest collider within range along the camera's forward
        // axis. Each Shoot method casts its own identical ray, so five casts and five log lines
        // happen per frame.
        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, range))
        {
            // This logs the hit object's name on every cast, including frames with no change in
            // selection.
            Debug.Log(hit.transform.name);

            // Hitting a collider with any other tag, or nothing within range, clears the flag.
            if (hit.collider.tag == "TargetA")
            {
                a_Fading = true;

            }
            else
            {
                a_Fading = false;
            }
        }
        else
        {
            a_Fading = false;
        }
    }
    /// <summary>
    /// ShootB matches ShootA but tests TargetB and writes b_Fading.
    /// </summary>
    void ShootB()
    {
        RaycastHit hit;
        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, range))
        {
            Debug.Log(hit.transform.name);

            if (hit.collider.tag == "TargetB")
            {
                b_Fading = true;

            }
            else
            {
                b_Fading = false;
            }
        }
        else
        {
            b_Fading = false;
        }
    }
    /// <summary>
    /// ShootC matches ShootA but tests TargetC and writes c_Fading.
    /// </summary>
    void ShootC()
    {
        RaycastHit hit;
        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, range))
        {
            Debug.Log(hit.transform.name);

            if (hit.collider.tag == "TargetC")
            {
                c_Fading = true;

            }
            else
            {
                c_Fading = false;
            }
        }
        else
        {
            c_Fading = false;
        }
    }
    /// <summary>
    /// ShootD matches ShootA but tests TargetD and writes d_Fading.
    /// </summary>
    void ShootD()
    {
        RaycastHit hit;
        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, range))
        {
            Debug.Log(hit.transform.name);

            if (hit.collider.tag == "TargetD")
            {
                d_Fading = true;

            }
            else
            {
                d_Fading = false;
            }
        }
        else
        {
            d_Fading = false;
        }
    }

    /// <summary>
    /// ShootE matches ShootA but tests TargetE and writes e_Fading; a miss clears it the same way.
    /// </summary>
    void ShootE()
    {
        RaycastHit hit;
        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, range))
        {
            Debug.Log(hit.transform.name);

            if (hit.collider.tag == "TargetE")
            {
                e_Fading = true;

            }
            else
            {
                e_Fading = false;
            }
        }
        else
        {
            e_Fading = false;
        }
    }
   
}
