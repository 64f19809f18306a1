/*
 * Highlights one of five map planets as the camera's forward ray points at it, and eases a shared
 * set of stat visuals toward that planet's targets. Each frame, Update casts the same ray once per
 * planet in ShootA–E. Each cast sets that planet's Fading flag only when the collider tag matches,
 * and FadeA–E then read those flags. A planet's Action flag latches on a hit and clears only when
 * another planet is hit, so looking at empty space keeps the last selection. All five Fade methods
 * read and write the same currentPos, currentAngle and currentScale, which Start seeds from the
 * three stat objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class testScript : MonoBehaviour
{
    [Header("Camera")]  
    public Camera cam;

    [Space(10)]
    [Header("Ray Control")]
    public GameObject ray;
    public float range = 1000f;

    /// <summary>
    /// currentColor holds the target color per planet, indexed 0–4 for A–E, and the Fade methods
    /// ease the ring and planet materials toward it. Start replaces the red values with colorOne.
    /// The Fade methods index 0–4 directly, so ringRenderer, planetRenderer and planetText each
    /// need at least five entries.
    /// </summary>
    [Space(10)]
    [Header("Map Rings + Planets")]
    Color[] currentColor = {Color.red, Color.red, Color.red, Color.red, Color.red };

    [Space(5)]
    public Image[] ringRenderer;
    public MeshRenderer[] planetRenderer;

    /// <summary>
    /// Fading means the ray hit that planet's tag. A hit on another collider, or a miss of
    /// everything within range, clears it.
    /// </summary>
    bool a_Fading, b_Fading, c_Fading, d_Fading, e_Fading;
    /// <summary>
    /// An Action flag marks the planet whose targets the stat visuals are easing toward. It is set
    /// on a hit and cleared only in a frame where a different planet's Fading flag is true.
    /// </summary>
    bool a_Action, b_Action, c_Action, d_Action, e_Action;
    /// <summary>
    /// colorOne is the idle color, applied in Start and restored on deselection; colorTwo is the
    /// highlight for the planet under the ray.
    /// </summary>
    public Color colorOne;
    public Color colorTwo;

    [Space(10)]
    [Header("Map Text")]
    public Text[] planetText;

    /// <summary>
    /// Per-planet destinations: the angle goes to densityImage, the position to illImage and the
    /// scale to sizeImage.
    /// </summary>
    [Space(10)]
    [Header("Planet Stats Control")]    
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

    // Target for Planet E
    [Header("Planet E")]
    public Vector3 targetAngleE = new Vector3(0, -10, 0);
    public Vector3 targetPosE = new Vector3(0, 10, 0);
    public Vector3 targetScaleE = new Vector3(5, 5, 5);

    [Space(10)]
    [Header ("Planet Stats")]
    public GameObject sizeImage;
    public GameObject densityImage;
    public GameObject illImage;
    /// <summary>
    /// Running values shared by all five planets. Each Fade method lerps from whatever the previous
    /// selection left, so switching planets eases from the current pose instead of jumping.
    /// </summary>
    Vector3 currentAngle, currentPos, currentScale;

    [Space(10)]
    [Header("Transition Speed")]
    public float speed = 1f;

    // Start is called before the first frame update
    void Start()
    {
        //Instantiating renderer colors to Color One.
        foreach (Image i in ringRenderer)
        {
            // Seeds each ring material with the idle color, which the per-frame Color.Lerp in the
            // Fade methods then starts from.
            i.material.color = colorOne;
        }

        foreach (MeshRenderer x in planetRenderer)
        {
            x.material.color = colorOne;
        }

        //Initializing planet name text to be transparent
        foreach(Text t in planetText)
        {
            // Fades each label to alpha 0 over 0.1 seconds; the false argument means the fade
            // follows Time.timeScale.
            t.CrossFadeAlpha(0, .1f, false);
        }

        //Instatiates the current color to Color One, used in the Fade methods
        currentColor[0] = colorOne;
        currentColor[1] = colorOne;
        currentColor[2] = colorOne;
        currentColor[3] = colorOne;
        currentColor[4] = colorOne;

        // The shared running values come from three different objects: rotation from densityImage,
        // position from illImage and scale from sizeImage, matching where each Fade method writes
        // them back.
        currentAngle = densityImage.transform.eulerAngles;

        currentPos = illImage.transform.position;

        currentScale = sizeImage.transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        // All Shoot calls run before all Fade calls, so every Fade method sees this frame's flag
        // for every planet. The five casts are identical and the tags are distinct, so at most one
        // Fading flag is true per frame.
        ShootA();
        ShootB();
        ShootC();
        ShootD();
        ShootE();

        FadeA();
        FadeB();
        FadeC();
        FadeD();
        FadeE();

        RayScale();
    }

    /// <summary>
    /// Handles planet index 0. A hit sets the latch, the highlight color and the label fade-in, and
    /// an active latch eases the stat visuals. A hit on any other planet drops the latch and
    /// reverts color and label, while a miss of every planet leaves them as they are.
    /// </summary>
    void FadeA()
    {
        if (a_Fading)
        {
            a_Action = true;
            currentColor[0] = colorTwo;
            planetText[0].CrossFadeAlpha(1, .1f, false);
        }

        if (a_Action)
        {
            // A lerp with t = speed × deltaTime covers a fixed fraction of the remaining gap each
            // frame. For example, speed 1 at 60 fps closes about 1.7% per frame, so the value
            // approaches the target without landing on it exactly.
            currentPos = Vector3.Lerp(currentPos, targetPosA, speed * Time.deltaTime);
            illImage.transform.position = currentPos;

            // LerpAngle works per axis and takes the shorter way round 360°, so going from 350 to
            // 10 turns through 0, not back through 180.
            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleA.x, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.y, targetAngleA.y, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.z, targetAngleA.z, Time.deltaTime * speed));
            densityImage.transform.eulerAngles = currentAngle;

            currentScale = Vector3.Lerp(currentScale, targetScaleA, speed * Time.deltaTime);
            sizeImage.transform.localScale = currentScale;
        }
        if (!a_Fading)
        {
            
            // This needs another planet to be hit, so a ray on empty space or on an untagged
            // collider keeps this planet selected.
            if (b_Fading || c_Fading || d_Fading || e_Fading)
            {
                a_Action = false;
                currentColor[0] = colorOne;
                planetText[0].CrossFadeAlpha(0, .1f, false);
            }
        }

        // A fixed t of 0.1 closes 10% of the color gap per frame, regardless of frame time. After
        // 10 frames about 65% of the change is done (1 − 0.9^10 ≈ 0.65).
        ringRenderer[0].material.color = Color.Lerp(ringRenderer[0].material.color, currentColor[0], .1f);
        planetRenderer[0].material.color = Color.Lerp(planetRenderer[0].material.color, currentColor[0], .1f);
    }

    /// <summary>
    /// Index 1 counterpart of FadeA. In the first frame another planet is hit, this method still
    /// applies one lerp toward its own targets before the clearing branch drops the latch, because
    /// the Action check comes first.
    /// </summary>
    void FadeB()
    {
        if (b_Fading)
        {
            b_Action = true;
            currentColor[1] = colorTwo;
            planetText[1].CrossFadeAlpha(1, .1f, false);
        }

        if (b_Action)
        {
            currentPos = Vector3.Lerp(currentPos, targetPosB, speed * Time.deltaTime);
            illImage.transform.position = currentPos;

            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleB.x, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.y, targetAngleB.y, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.z, targetAngleB.z, Time.deltaTime * speed));
            densityImage.transform.eulerAngles = currentAngle;

            currentScale = Vector3.Lerp(currentScale, targetScaleB, speed * Time.deltaTime);
            sizeImage.transform.localScale = currentScale;
        }
        if (!b_Fading)
        {
            if (a_Fading || c_Fading || d_Fading || e_Fading)
            {
                b_Action = false;
                currentColor[1] = colorOne;
                planetText[1].CrossFadeAlpha(0, .1f, false);
            }
        }

        ringRenderer[1].material.color = Color.Lerp(ringRenderer[1].material.color, currentColor[1], .1f);
        planetRenderer[1].material.color = Color.Lerp(planetRenderer[1].material.color, currentColor[1], .1f);
    }

    /// <summary>
    /// Index 2 counterpart of FadeA, with the same one-frame overlap when the selection changes.
    /// </summary>
    void FadeC()
    {
        if (c_Fading)
        {
            c_Action = true;
            currentColor[2] = colorTwo;
            planetText[2].CrossFadeAlpha(1, .1f, false);
        }

        if (c_Action)
        {
            currentPos = Vector3.Lerp(currentPos, targetPosC, speed * Time.deltaTime);
            illImage.transform.position = currentPos;

            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleC.x, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.y, targetAngleC.y, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.z, targetAngleC.z, Time.deltaTime * speed));
            densityImage.transform.eulerAngles = currentAngle;

            currentScale = Vector3.Lerp(currentScale, targetScaleC, speed * Time.deltaTime);
            sizeImage.transform.localScale = currentScale;
        }
        if (!c_Fading)
        {
            if (a_Fading || b_Fading || d_Fading || e_Fading )
            {
                c_Action = false;
                currentColor[2] = colorOne;
                planetText[2].CrossFadeAlpha(0, .1f, false);
            }
        }

        ringRenderer[2].material.color = Color.Lerp(ringRenderer[2].material.color, currentColor[2], .1f);
        planetRenderer[2].material.color = Color.Lerp(planetRenderer[2].material.color, currentColor[2], .1f);
    }

    /// <summary>
    /// Index 3 counterpart of FadeA.
    /// </summary>
    void FadeD()
    {
        if (d_Fading)
        {
            d_Action = true;
            currentColor[3] = colorTwo;
            planetText[3].CrossFadeAlpha(1, .1f, false);
        }

        if (d_Action)
        {
            currentPos = Vector3.Lerp(currentPos, targetPosD, speed * Time.deltaTime);
            illImage.transform.position = currentPos;

            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleD.x, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.y, targetAngleD.y, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.z, targetAngleD.z, Time.deltaTime * speed));
            densityImage.transform.eulerAngles = currentAngle;

            currentScale = Vector3.Lerp(currentScale, targetScaleD, speed * Time.deltaTime);
            sizeImage.transform.localScale = currentScale;
        }
        if (!d_Fading)
        {
            if (a_Fading || b_Fading || c_Fading || e_Fading)
            {
                d_Action = false;
                currentColor[3] = colorOne;
                planetText[3].CrossFadeAlpha(0, .1f, false);
            }
        }

        ringRenderer[3].material.color = Color.Lerp(ringRenderer[3].material.color, currentColor[3], .1f);
        planetRenderer[3].material.color = Color.Lerp(planetRenderer[3].material.color, currentColor[3], .1f);
    }

    /// <summary>
    /// Index 4 counterpart of FadeA.
    /// </summary>
    void FadeE()
    {
        if (e_Fading)
        {
            e_Action = true;
            currentColor[4] = colorTwo;
            planetText[4].CrossFadeAlpha(1, .1f, false);
        }

        if (e_Action)
        {
            currentPos = Vector3.Lerp(currentPos, targetPosE, speed * Time.deltaTime);
            illImage.transform.position = currentPos;

            currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngleE.x, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.y, targetAngleE.y, Time.deltaTime * speed),
                                 Mathf.LerpAngle(currentAngle.z, targetAngleE.z, Time.deltaTime * speed));
            densityImage.transform.eulerAngles = currentAngle;

            currentScale = Vector3.Lerp(currentScale, targetScaleE, speed * Time.deltaTime);
            sizeImage.transform.localScale = currentScale;
        }
        if (!e_Fading)
        {
            if (a_Fading || b_Fading || c_Fading || d_Fading)
            {
                e_Action = false;
                currentColor[4] = colorOne;
                planetText[4].CrossFadeAlpha(0, .1f, false);
            }
        }

        ringRenderer[4].material.color = Color.Lerp(ringRenderer[4].material.color, currentColor[4], .1f);
        planetRenderer[4].material.color = Color.Lerp(planetRenderer[4].material.color, currentColor[4], .1f);
    }

    /// <summary>
    /// Casts from the camera position along its forward axis, limited to range units. hit is read
    /// only inside the branch where the cast succeeded, and the object's name is logged on every
    /// frame something is hit.
    /// </summary>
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

    /// <summary>
    /// Same cast as ShootA, matched against TargetB.
    /// </summary>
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

    /// <summary>
    /// Same cast as ShootA, matched against TargetC.
    /// </summary>
    void ShootC()
    {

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
    /// Same cast as ShootA, matched against TargetD.
    /// </summary>
    void ShootD()
    {

        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out RaycastHit hit, range))
        {
            Debug.Log(hit.transform.name);
            if (hit.collider.tag == "TargetD")
            {
                d_Fading = true;

                Debug.Log("Contact made");
            }
            else
            {
                d_Fading = false;
            }
        }
        else
        {
            d_Fading = false;
            Debug.Log("No contact");
        }
    }

    /// <summary>
    /// Same cast as ShootA, matched against TargetE.
    /// </summary>
    void ShootE()
    {

        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out RaycastHit hit, range))
        {
            Debug.Log(hit.transform.name);

            if (hit.collider.tag == "TargetE")
            {
                e_Fading = true;
                Debug.Log("Contact made");
            }
            else
            {
                e_Fading = false;
            }
        }
        else
        {
            e_Fading = false;
            Debug.Log("No contact");
        }
    }

    /// <summary>
    /// Sets the ray object's local Y to half the range, with x and z halved too. For example, range
    /// 1000 gives a scale of (0.5, 500, 0.5).
    /// </summary>
    void RayScale()
    {
        ray.transform.localScale = new Vector3(1, range, 1) / 2;
    }
}
