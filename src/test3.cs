/*
 * Space toggles the first renderer's goal color between redColor and blueColor, and A does the
 * same for the second. Every frame, each material color eases toward its goal.
 */
using UnityEngine;
using UnityEngine.UI;

public class test3 : MonoBehaviour
{
    public Vector3 targetPosA = new Vector3(0, 5, 0);

    private Color[] currentColor = new Color[2] { Color.red, Color.red };

    public Color redColor;
    public Color blueColor;

    public MeshRenderer[] myRenderer;

    private Vector3 currentPos;

    public GameObject sphere;

    // Start is called before the first frame update
    void Start()
    {
        // Renderer.material gives each renderer its own material instance, so the two fades do not
        // affect each other or other objects.
        myRenderer[0].material.color = redColor;
        currentColor[0] = redColor;

        myRenderer[1].material.color = redColor;
        currentColor[1] = redColor;
    }

    // Update is called once per frame
    void Update()
    {
        FadeOne();
        FadeTwo();
    }

    void FadeOne()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {

            if (currentColor[0] == redColor)
            {
                currentColor[0] = blueColor;
            }
            else
            {
                currentColor[0] = redColor;
            }
        }

        // Closes a tenth of the remaining gap per frame, so about 35 percent is left after 10
        // frames (0.9 to the power 10), and the speed follows the frame rate.
        myRenderer[0].material.color = Color.Lerp(myRenderer[0].material.color, currentColor[0], 0.1f);
    }

    void FadeTwo()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {

            if (currentColor[1] == redColor)
            {
                currentColor[1] = blueColor;
            }
            else
            {
                currentColor[1] = redColor;
            }
        }

        myRenderer[1].material.color = Color.Lerp(myRenderer[1].material.color, currentColor[1], 0.1f);
    }
}
