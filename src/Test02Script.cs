/*
 * Copies the sprite on this object, the first Text on it or below it, and the first Text on it or
 * above it into the main panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test02Script : MonoBehaviour
{
    public Text mainId;
    public Image mainImage;
    public Text mainDescription;

    public void MaximizeImage()
    {
        mainImage.sprite = GetComponent<Image>().sprite;
        mainDescription.text = GetComponentInChildren<Text>().text;
        mainId.text = GetComponentInParent<Text>().text;
    }
}
