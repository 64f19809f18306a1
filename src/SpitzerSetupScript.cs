/*
 * Builds three gallery panels of clickable image slots, spawns rounds of target spheres around the
 * skybox, counts hits from a sphere cast out of the telescope, and runs a downlink that reveals
 * the round's images and starts the next round. ArraySetup fills the slot arrays at Start, and
 * SpawnTargets creates a batch of up to spawnAmount targets (the tutorial makes the first call).
 * Each frame Shoot raises counter on hits, and PrepareDownlink waits for a button press once
 * counter reaches spawnAmount. MoveBack then destroys the batch, resets counter and calls
 * ShowImages and SpawnTargets. imageIndex, sphereIndex and spitzerIndex each advance by
 * spawnAmount per round and stop at maxTargets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SpitzerSetupScript : MonoBehaviour
{
    [Header("Main Panel")]
    public Image mainImage;
    public TextMeshProUGUI mainId;
    public TextMeshProUGUI mainDescription;


    Image[][] images; // Declare a jagged array to store the images
    /// <summary>
    /// Like images, these are indexed [panel][slot]: ArraySetup fills them, ShowImages writes them
    /// and MaximizeSprite reads them.
    /// </summary>
    Text[][] ids;
    Button[][] buttons;
    Text[][] descriptions;
    /// <summary>
    /// Scratch values for the sheet row ShowImages is currently handling.
    /// </summary>
    string type;
    string id;
    string description;



    [Header("Sub Panels")]
    public GameObject[] panel;

    [Header("Image Prefab - Set to # of Panels")]
    public GameObject[] imagePrefab;

    [Header("Sprite List")]
    public Sprite[] spriteArray;

    [Header("Max Images Per Panel")]
    public int maxImages;

    /// <summary>
    /// Next free slot in each of the three panels, bumped by ShowImages whenever a row of that
    /// panel's type is placed.
    /// </summary>
    int[] imageIndexArray;
    /// <summary>
    /// First row of ReferenceData.sheet1 not yet shown; ShowImages moves it forward by spawnAmount.
    /// </summary>
    int imageIndex;


    [Header("Max Targets In Entire Game")]
    public int maxTargets;

    [Header("Spawn Amount")]
    public int spawnAmount;


    [Header("Sphere Targets")]
    public GameObject spherePrefab;
    public GameObject empty;
    /// <summary>
    /// Indexed by global target number; TutorialManager reads entries 1 and 2 directly, so the
    /// first batch needs a spawnAmount of at least 3.
    /// </summary>
    public GameObject[] sphereParents;
    GameObject[] spheres;

    /// <summary>
    /// Next target number SpawnTargets will create.
    /// </summary>
    int sphereIndex;


    [Header("Spitzer")]
    public GameObject spitzer;
    /// <summary>
    /// Shoot casts a sphere of this radius from the telescope along its up axis, up to this
    /// distance.
    /// </summary>
    public float range;
    public float radius;

    [Header("Skybox")]
    public GameObject skybox;

    [Header("Controllers")]
    public OVRInput.Controller controllerRight;
    /// <summary>
    /// First target number of the round that Shoot checks; MoveBack advances it after the next
    /// batch is spawned.
    /// </summary>
    int spitzerIndex;

    [Header("Counter")]
    public int counter;


    [Header("Canvases")]
    public GameObject exitButton;
    public GameObject canvasImage;


    [Header("Downlink Info")]
    public GameObject target;
    public GameObject telescope;
    public GameObject spitzerBody;
    public OVRInput.Button vrButton;

    public float delay;
    public float speed;
    public Animator downlinkAnim;

    Quaternion defaultRotation;
    Quaternion destinationPos;

    Quaternion bodyNewRotation;
    Quaternion bodyOldRotation;

    /// <summary>
    /// Cleared while a downlink is running so PrepareDownlink cannot start a second one before
    /// MoveBack finishes.
    /// </summary>
    private bool buttonReady;

    // Start is called before the first frame update
    void Start()
    {
        exitButton.SetActive(false);
        canvasImage.SetActive(false);
        ArraySetup();
        buttonReady = true;

    }

    // Update is called once per frame
    void Update()
    {


        Shoot();

        PrepareDownlink();
    }



    /// <summary>
    /// For each of the three panels, spawns maxImages copies of that panel's prefab and parents
    /// them under it. It records each copy's image, id text, description text and button, and wires
    /// each button to MaximizeSprite with its own panel and slot. Every button starts
    /// non-interactive until ShowImages fills its slot.
    /// </summary>
    public void ArraySetup()
    {


        // Store each set of images in a jagged array
        images = new Image[3][];
        ids = new Text[3][];
        descriptions = new Text[3][];
        buttons = new Button[3][];

        // panel index created
        for (int i = 0; i < 3; i++)
        {
            images[i] = new Image[maxImages];
            ids[i] = new Text[maxImages];
            descriptions[i] = new Text[maxImages];
            buttons[i] = new Button[maxImages];

            //image index assigned
            for (int k = 0; k < maxImages; k++)
            {
                // A new image is spawned for each iteration from particular panel
                GameObject spawnImage = Instantiate(imagePrefab[i], panel[i].transform.position, panel[i].transform.rotation);

                // New image assigned and grouped to specific panel
                spawnImage.transform.SetParent(panel[i].transform);
                spawnImage.AddComponent<CurvedUI.CurvedUIVertexEffect>();
                spawnImage.GetComponent<CurvedUI.CurvedUIVertexEffect>().SetDirty();
                spawnImage.transform.localScale = panel[i].transform.localScale;




                // Store all instances of the prefab in looped array
                images[i] = panel[i].GetComponentsInChildren<Image>();
                ids[i][k] = images[i][k].GetComponentsInChildren<Text>()[0];

                // GetComponentsInChildren also returns the id Text itself at index 0, so index 1
                // is the first Text nested below it.
                descriptions[i][k] = ids[i][k].GetComponentsInChildren<Text>()[1];
                buttons[i] = panel[i].GetComponentsInChildren<Button>();



                // Copies of the loop variables, so each listener captures its own values;
                // capturing i and k directly would give every listener the values left at the end
                // of the loops.
                int closureIndex = k;
                int panelIndex = i;


                // Display specific Image to Main Panel i.e "3" for the third image
                buttons[i][closureIndex].onClick.AddListener(() => MaximizeSprite(panelIndex, closureIndex));

                // Activate or Deactivate Button.
                buttons[i][closureIndex].interactable = false;

                imageIndexArray = new int[3];


            }


        }








    }

    public void PointerEnterFunction(PointerEventData pointerEventData)
    {
        Debug.Log("Hello");
    }


    /// <summary>
    /// Copies the chosen slot's sprite, id and description into the main panel and opens the
    /// viewer. Alpha is forced to 1 so the image shows even if the main image's color was
    /// transparent.
    /// </summary>
    public void MaximizeSprite(int panelNumber, int buttonValue)
    {
        mainImage.sprite = images[panelNumber][buttonValue].sprite;
        exitButton.SetActive(true);
        canvasImage.SetActive(true);
        Color opaque = mainImage.color;
        opaque.a = 1f;
        mainImage.color = opaque;
        mainId.text = ids[panelNumber][buttonValue].text;
        mainDescription.text = descriptions[panelNumber][buttonValue].text;



    }



    /// <summary>
    /// Reads spawnAmount rows from ReferenceData.sheet1, starting at imageIndex. Each row's type
    /// string picks panel 0, 1 or 2, and the row goes into that panel's next free slot with the
    /// sprite at the same row index. A row with any other type still uses up its index. Example:
    /// imageIndex 0, spawnAmount 3, types "Type 01", "Type 03", "Type 01" fill panel 0 slots 0 and
    /// 1 and panel 2 slot 0, and leave imageIndex at 3.
    /// </summary>
    public void ShowImages()
    {


        if (imageIndex >= maxTargets)
        {
            return;
        }

        int i;
        for (i = imageIndex; i < imageIndex + spawnAmount; i++)
        {

            type = ReferenceData.sheet1[i].type;

            id = ReferenceData.sheet1[i].id;

            description = ReferenceData.sheet1[i].description;




            if (type == "Type 01")
            {
                ids[0][imageIndexArray[0]].text = id;
                descriptions[0][imageIndexArray[0]].text = description;
                images[0][imageIndexArray[0]].sprite = spriteArray[i];
                buttons[0][imageIndexArray[0]].interactable = true;
                imageIndexArray[0] += 1;
            }
            if (type == "Type 02")
            {
                ids[1][imageIndexArray[1]].text = id;
                descriptions[1][imageIndexArray[1]].text = description;
                images[1][imageIndexArray[1]].sprite = spriteArray[i];
                buttons[1][imageIndexArray[1]].interactable = true;
                imageIndexArray[1] += 1;
            }
            if (type == "Type 03")
            {
                ids[2][imageIndexArray[2]].text = id;
                descriptions[2][imageIndexArray[2]].text = description;
                images[2][imageIndexArray[2]].sprite = spriteArray[i];
                buttons[2][imageIndexArray[2]].interactable = true;
                imageIndexArray[2] += 1;
            }




        }
        imageIndex = i;

    }



    /// <summary>
    /// Creates targets sphereIndex up to min(sphereIndex + spawnAmount, maxTargets). Example:
    /// sphereIndex 3, spawnAmount 3, maxTargets 5 creates 3 and 4 and sets sphereIndex to 5. Each
    /// target is an empty pivot at the skybox origin, turned by its row's Euler angles, with a
    /// sphere one unit out along the pivot's -x axis.
    /// </summary>
    public void SpawnTargets()
    {
        // New arrays are made on every call, so only this batch's slots are filled, at their
        // global target numbers; earlier entries are dropped.
        sphereParents = new GameObject[maxTargets];
        spheres = new GameObject[maxTargets];


        if (sphereIndex >= maxTargets)
        {
            return;
        }
        int i;
        for (i = sphereIndex; i < Mathf.Min(sphereIndex + spawnAmount, maxTargets); i++)
        {



            // seting up parent gameobject tranmsform values i.e sphereParent.
            sphereParents[i] = Instantiate(empty);
            sphereParents[i].transform.SetParent(skybox.transform);
            sphereParents[i].transform.localPosition = Vector3.zero;
            sphereParents[i].transform.localScale = Vector3.one;

            // Seting up Rotation Values based on Data Sheet
            Quaternion localRot = Quaternion.Euler(ReferenceData.sheet1[i].rotation);
            sphereParents[i].transform.localRotation = localRot;

            // Sphere transform values and parent setup.
            spheres[i] = Instantiate(spherePrefab);
            spheres[i].transform.SetParent(sphereParents[i].transform);
            spheres[i].transform.localPosition = new Vector3(-1.0f, 0.0f, 0.0f);
            spheres[i].transform.localRotation = Quaternion.Euler(0, 90, 0);
            // rename each sphere to assign correct material
            spheres[i].name = i.ToString();
        }
        sphereIndex = i;





    }



    /// <summary>
    /// Each frame, casts along the telescope's up axis and checks the hit against the current
    /// round's targets by name. A match hides that target's pivot, which also disables its
    /// collider, so one target cannot be counted twice.
    /// </summary>
    public void Shoot()
    {
        if (spitzerIndex >= maxTargets)
        {
            return;
        }
        int i;

        Ray ray = new Ray(spitzer.transform.position, spitzer.transform.up);
        RaycastHit hit;
        if (Physics.SphereCast(ray, radius, out hit, range))
        {

            for (i = spitzerIndex; i < Mathf.Min(spitzerIndex + spawnAmount, maxTargets); i++)
            {


                if (hit.collider.name == spheres[i].name)
                {
                    sphereParents[i].SetActive(false);
                    counter++;


                }


            }
        }



    }


    public void HideCanvas()
    {
        // Clears the texts and hides the viewer; the main image keeps its sprite.
        var emptyCanvas = "  ";

        mainId.text = emptyCanvas;
        mainDescription.text = emptyCanvas;
        exitButton.SetActive(false);
        canvasImage.SetActive(false);


    }
    /// <summary>
    /// Fires when the right controller's Button.One goes down this frame, counter has reached
    /// spawnAmount and no downlink is running. It saves the telescope's rotation for MoveBack and
    /// aims the telescope at the target with Vector3.left as the up hint.
    /// </summary>
    public void PrepareDownlink()
    {
        if (OVRInput.GetDown(OVRInput.Button.One, controllerRight) && counter >= spawnAmount && buttonReady)
        {
            bodyNewRotation = Quaternion.Euler(90f, 180f, 0f);
            bodyOldRotation = Quaternion.Euler(0f, 180f, 0f);
            destinationPos = Quaternion.LookRotation(target.transform.position - telescope.transform.position, Vector3.left);
            defaultRotation = telescope.transform.rotation;
            MoveToEarth();
            StartCoroutine(MoveBack());
            buttonReady = false;
        }

    }

    /// <summary>
    /// Snaps to the downlink pose at once and sets downlinkActive, which TutorialManager clears in
    /// steps 12 and 19.
    /// </summary>
    private void MoveToEarth()
    {



        downlinkAnim.SetBool("downlinkActive", true);
        telescope.transform.rotation = destinationPos;
        spitzerBody.transform.localRotation = bodyNewRotation;



    }

    /// <summary>
    /// After delay seconds, restores both rotations and destroys the round's pivots, taking their
    /// spheres with them. It then resets counter, fills the round's images, spawns the next batch,
    /// and moves spitzerIndex on to that batch. TutorialManager waits for counter to be 0 to leave
    /// its downlink steps.
    /// </summary>
    private IEnumerator MoveBack()
    {
        yield return new WaitForSeconds(delay);
        telescope.transform.rotation = defaultRotation;
        spitzerBody.transform.localRotation = bodyOldRotation;



        foreach (GameObject obj in sphereParents)
        {
            Destroy(obj);
        }

        counter = 0;
        ShowImages();
        SpawnTargets();
        spitzerIndex += spawnAmount;
        buttonReady = true;
    }










}
