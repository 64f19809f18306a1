/*
 * Keeps a menu's buttons and curved panel interactable only while isActive is true. MoveForward
 * and MoveBack drive the animator's isActive bool and pass interactivity between the menu and the
 * return button; Deactivate locks the menu and sets isStarted.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using CurvedUI;

public class ButtonScript : MonoBehaviour
{
    public bool isActive;

    public Button[] menuButtons;
    public Button returnButton;
    public Animator anim;
    public CurvedUISettings panel;

    // Start is called before the first frame update
    void Start()
    {
        isActive = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame, so any change to isActive takes effect on the next Update.
        foreach (Button button in menuButtons)
        {
            button.interactable = isActive;
        }

        panel.Interactable = isActive;
    }

    public void MoveForward ()
    {
        anim.SetBool("isActive", true);

        isActive = false;

        returnButton.interactable = true;

    }

    public void MoveBack()
    {
        anim.SetBool("isActive", false);
        isActive = true;

        returnButton.interactable = false;
    }

    public void Deactivate()
    {
        isActive = false;
        anim.SetBool("isStarted", true);
    }
}
