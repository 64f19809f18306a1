/*
 * Spawns one target per key press from successive ReferenceData.sheet1 rows and writes each row's
 * id, description and sprite into the UI group for that row's type. Start fixes the limit and
 * spawns the first target; B spawns the next one while fewer than maxTargets exist, and A destroys
 * every spawned parent along with its child target. The field i is shared state: SpawnTargets uses
 * it as the row, the sprite index and the next value of index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Test01Script : MonoBehaviour
{
    private GameObject newTarget;
    private GameObject[] parentObject;

    public GameObject prefab;
    public GameObject empty;
    public GameObject skyboxBase;

    private int i;

    private int spriteIndex;
    private int index;

    public int maxTargets;

    private string type;
    private string description;
    private string id;

    public Image mainImage;

    [Space(10)]
    [Header("Image List")]
    public Sprite[] spriteArray;

    [Space(10)]
    [Header("Type01")]
    public Text[] type01IdText;
    public Text[] type01DescriptionText;
    public Image[] type01Image;

    [Space(10)]
    [Header("Type02")]
    public Text type02IdText;
    public Text type02DescriptionText;
    public Image type02Image;

    [Space(10)]
    [Header("Type03")]
    public Text type03IdText;
    public Text type03DescriptionText;
    public Image type03Image;

    // Start is called before the first frame update
    void Start()
    {
        index = 0;

        // Overrides any value set in the Inspector, so four targets at most.
        maxTargets = 4;
    
        // At this point i still holds its default 0, so Type 01 slots fill from the first one.
        spriteIndex = i;

        SpawnTargets();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            KillTargets();
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            SpawnTargets();
        }
    }

    void SpawnTargets()
    {
        // Made on the first spawn only, so KillTargets reaches every target spawned.
        parentObject ??= new GameObject[ReferenceData.sheet1.Length];

        if(index >= maxTargets)
        {
            return;
        }

        // The loop body runs exactly once, for row index, and leaves i at index + 1; for example,
        // index 2 spawns row 2 and then sets index to 3.
        for (i = index; i <= index; i++)
        {
            parentObject[i] = Instantiate(empty);
            parentObject[i].transform.SetParent(skyboxBase.transform);
            parentObject[i].transform.localPosition = Vector3.zero;
            parentObject[i].transform.localScale = Vector3.one;
            Quaternion rot = Quaternion.Euler(ReferenceData.sheet1[i].rotation);
            parentObject[i].transform.localRotation = rot;

            newTarget = Instantiate(prefab);
            newTarget.transform.SetParent(parentObject[i].transform);
            // One unit along the parent's local negative x axis, so the row's rotation alone sets
            // the target's direction around the skyboxBase center.
            newTarget.transform.localPosition = new Vector3(-1f, 0, 0);
            newTarget.transform.localRotation = Quaternion.identity;
            
            type = ReferenceData.sheet1[i].type;
            id = ReferenceData.sheet1[i].id;
            description = ReferenceData.sheet1[i].description;

            // Type 01 rows fill successive slots of the type01 arrays, while Type 02 and Type 03
            // rows overwrite their single fields; spriteArray is indexed by row, so its order must
            // match sheet1.
            if(type == "Type 01")
            {
                type01IdText[spriteIndex].text = id;
                type01DescriptionText[spriteIndex].text = description;
                type01Image[spriteIndex].sprite = spriteArray[i];
                spriteIndex++;
            }
            if(type == "Type 02")
            {
                type02IdText.text = id;
                type02DescriptionText.text = description;
                type02Image.sprite = spriteArray[i];
            }
            if(type == "Type 03")
            {
                type03IdText.text = id;
                type03DescriptionText.text = description;
                type03Image.sprite = spriteArray[i];
            }
        }

        index = i;
    }

    void KillTargets()
    {
        // index is not reset here, so a later B press continues with the next row instead of
        // restoring the destroyed ones.
        foreach(GameObject sphereTarget in parentObject)
        {
            DestroyImmediate(sphereTarget);
        }
    }
}
