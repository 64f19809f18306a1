using UnityEngine;
using UnityEngine.UI;

public class TutorialSlateTest : MonoBehaviour
{
    //Instantiating panels
    public GameObject[] panels;
    /// <summary>
    /// Rebuilt in Start to panels.Length, all false, so values set in the inspector are discarded.
    /// </summary>
    public bool[] triggers;

    void Start()
    {
        InitializeArray();       
    }

    // Update is called once per frame
    void Update()
    {
        CheckActive();
    }
    //Initializing array to a bool array with a size of panel list
    //Instatiating values of array to false
    void InitializeArray() {
        triggers = new bool[panels.Length];

        for (int i = 0; i < panels.Length; i++) {
            triggers[i] = false;
        }
    }

    //Sets a panel to active depending on the boolean
    void CheckActive() { 
        for (int i = 0; i < panels.Length; i++)
        {
            // Runs every frame, so triggers overrides any SetActive made elsewhere. triggers must
            // stay as long as panels.
            panels[i].SetActive(triggers[i]);
        }
    }

    //Exits the slate by setting all elements to false
    public void Exit()
    {
        for (int i = 0; i < panels.Length; i++)
        {
            triggers[i] = false;
        }
    }

    //Spawns a panel by flipping the boolean value to true
    public void SpawnPanel(int value)
    {
        // value must be 0 to panels.Length - 1, else IndexOutOfRangeException.
        triggers[value] = true;
    }

    //Spawns the welcome panel
    void Welcome()
    {
        // Needs at least one panel.
        triggers[0] = true;
    }

    void Tilt1()
    {
        
    }
}
