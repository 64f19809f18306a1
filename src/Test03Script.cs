/*
 * Spawns sphere targets in batches of spawnAmount, one per ReferenceData.sheet1 row, each turned
 * by its row's rotation. Every frame a ray from spitzer hides any sphere of the current batch it
 * hits and counts it. Once counter reaches spawnAmount, pressing A destroys the batch, lists its
 * rows in the sub panel for each row's type, and spawns the next batch. ArraySetup must run before
 * ShowImages, because it builds the slot arrays that ShowImages fills and that the buttons read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Test03Script : MonoBehaviour
{
    [Header("Main Panel")]
    public Image mainImage;
    public Text mainId;
    public Text mainDescription;

    private Image[][] images;
    private Text[][] ids;
    private Button[][] buttons;
    private Text[][] descriptions;

    private string type;
    private string id;
    private string description;

    [Header("Sub Panels")]
    public GameObject[] panel;

    [Header("Image Prefab - Set to # of Panels")]
    public GameObject[] imagePrefab;

    [Header("Sprite List")]
    public Sprite[] spriteArray;

    [Header("Max Images Per Panel")]
    public int maxImages;
    /// <summary>
    /// Index 0, 1 and 2 hold the next free slot in the panels for Type 01, 02 and 03.
    /// </summary>
    private int[] imageIndexArray;
    private int imageIndex;

    [Header("Max Targets In Entire Game")]
    public int maxTargets;

    [Header("Spawn Amount")]
    public int spawnAmount;

    [Header("Sphere Targets")]
    public GameObject spherePrefab;
    public GameObject empty;
    private GameObject[] sphereParents;
    private GameObject[] spheres;
    private int sphereIndex;

    [Header("Spitzer")]
    public GameObject spitzer;
    public float range = 1000f;

    [Header("Skybox")]
    public GameObject skybox;

    private int spitzerIndex;
    private int counter;
    
    // Start is called before the first frame update
    void Start()
    {
        ArraySetup();

        SpawnTargets();
    }

    // Update is called once per frame
    void Update()
    {
        Shoot();
        
        // A reaching counter of spawnAmount means the whole batch was hit; ShowImages lists those
        // rows before SpawnTargets replaces them, and spitzerIndex then follows sphereIndex so
        // Shoot scans the new batch.
        if (Input.GetKeyDown(KeyCode.A) && counter >= spawnAmount)
        {
            foreach(GameObject sphere in sphereParents)
            {
                Destroy(sphere);
            }

            ShowImages();

            SpawnTargets();

            counter = 0;
            spitzerIndex += spawnAmount;
        }
    }

    public void ArraySetup()
    {
        images = new Image[3][];
        ids = new Text[3][];
        descriptions = new Text[3][];
        buttons = new Button[3][];

        for (int i = 0; i < 3; i++)
        {
            images[i] = new Image[maxImages];
            ids[i] = new Text[maxImages];
            descriptions[i] = new Text[maxImages];
            buttons[i] = new Button[maxImages];

            for (int j = 0; j < maxImages; j++)
            {
                // Each panel i gets maxImages copies of its own prefab, so imagePrefab needs one
                // entry per panel.
                GameObject newObject = Instantiate(imagePrefab[i]);
                newObject.transform.SetParent(panel[i].transform);

                // Re-read after each Instantiate so the new copy is included; slot j is the j-th
                // Image found on the panel and its children, the panel's own Image included.
                images[i] = panel[i].GetComponentsInChildren<Image>();
                ids[i][j] = images[i][j].GetComponentsInChildren<Text>()[0];
                // GetComponentsInChildren returns the id Text itself at index 0, so the
                // description is the next Text beneath it and must be nested under the id Text.
                descriptions[i][j] = ids[i][j].GetComponentsInChildren<Text>()[1];

                buttons[i] = panel[i].GetComponentsInChildren<Button>();

                // Copies of j and i, because a lambda would otherwise capture the shared loop
                // variables and every button would report their final values.
                int closureIndex = j;
                int panelIndex = i;

                buttons[i][closureIndex].onClick.AddListener(() =>
                {
                    MaximizeSprite(panelIndex, closureIndex);
                });

                // Slots stay unclickable until ShowImages fills them.
                buttons[i][closureIndex].interactable = false;

                imageIndexArray = new int[3];
            }
        }
    }

    public void MaximizeSprite(int panelNumber, int buttonValue)
    {
        // buttonValue is the slot index captured in ArraySetup, so the button's own image, id and
        // description are shown.
        mainImage.sprite = images[panelNumber][buttonValue].sprite;
        mainId.text = ids[panelNumber][buttonValue].text;
        mainDescription.text = descriptions[panelNumber][buttonValue].text;

        Debug.Log(buttonValue);
    }

    public void ShowImages()
    {
        if (imageIndex >= maxTargets)
        {
            Debug.Log("Show Images - End of Line");
            return;
        }

        // Covers the batch just cleared; for example, spawnAmount 3 and imageIndex 3 handle rows 3
        // to 5, and each row lands in the next free slot of its type's panel.
        for (int i = imageIndex; i < imageIndex + spawnAmount; i++)
        {
            type = ReferenceData.sheet1[i].type;
            id = ReferenceData.sheet1[i].id;
            description = ReferenceData.sheet1[i].description;

            if(type == "Type 01")
            {
                ids[0][imageIndexArray[0]].text = id;
                descriptions[0][imageIndexArray[0]].text = description;
                images[0][imageIndexArray[0]].sprite = spriteArray[i];
                buttons[0][imageIndexArray[0]].interactable = true;
                imageIndexArray[0]++;
            }
            if(type == "Type 02")
            {
                ids[1][imageIndexArray[1]].text = id;
                descriptions[1][imageIndexArray[1]].text = description;
                images[1][imageIndexArray[1]].sprite = spriteArray[i];
                buttons[1][imageIndexArray[1]].interactable = true;
                imageIndexArray[1]++;
            }
            if(type == "Type 03")
            {
                ids[2][imageIndexArray[2]].text = id;
                descriptions[2][imageIndexArray[2]].text = description;
                images[2][imageIndexArray[2]].sprite = spriteArray[i];
                buttons[2][imageIndexArray[2]].interactable = true;
                imageIndexArray[2]++;
            }
        }

        imageIndex = imageIndex + spawnAmount;
    }

    public void SpawnTargets()
    {
        // Recreated on every call, so only the current batch's entries are set; the Destroy loop
        // in Update and Shoot see only that batch.
        sphereParents = new GameObject[maxTargets];
        spheres = new GameObject[maxTargets];

        if (sphereIndex >= maxTargets)
        {
            Debug.Log("Spawn Targets - End of Line");
            return;
        }

        // Clamped by maxTargets, while sphereIndex still grows by the full spawnAmount; for
        // example, sphereIndex 3, spawnAmount 3 and maxTargets 5 spawn rows 3 and 4 and leave
        // sphereIndex at 6, which ends spawning.
        for(int i = sphereIndex; i < Mathf.Min(sphereIndex + spawnAmount, maxTargets); i++)
        {
            sphereParents[i] = Instantiate(empty);
            sphereParents[i].transform.localPosition = Vector3.zero;
            sphereParents[i].transform.localScale = Vector3.one;
            Quaternion rot = Quaternion.Euler(ReferenceData.sheet1[i].rotation);
            sphereParents[i].transform.localRotation = rot;

            spheres[i] = Instantiate(spherePrefab);
            spheres[i].transform.SetParent(sphereParents[i].transform);
            spheres[i].transform.localPosition = new Vector3(-1f, 0, 0);
            spheres[i].transform.localRotation = Quaternion.identity;
            // The row number as the name is how Shoot matches a ray hit back to its row.
            spheres[i].name = i.ToString();
        }

        sphereIndex = sphereIndex + spawnAmount;

        Debug.Log("Sphere index is " + sphereIndex);
    }

    public void Shoot()
    {
        if (spitzerIndex >= maxTargets)
        {
            Debug.Log("Shoot - End of Line");
            return;
        }

        // A hit counts only when the struck collider's object carries the row-number name of a
        // sphere in the current batch.
        if(Physics.Raycast(spitzer.transform.position, spitzer.transform.forward, out RaycastHit hit, range))
        {
            for(int i = spitzerIndex; i < Mathf.Min(spitzerIndex + spawnAmount, maxTargets); i++)
            {
                if(hit.collider.name == spheres[i].name)
                {
                    // Deactivating the parent also deactivates the sphere, so later rays pass
                    // through and each sphere adds to counter once.
                    sphereParents[i].SetActive(false);
                    counter++;
                }
            }

            Debug.Log("Spitzer index is at " + spitzerIndex);
            Debug.Log("Counter is at " + counter);
        }
    }
}
