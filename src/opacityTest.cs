/*
 * Slider callbacks that set the _Opacity float on three sky materials.
 */
using UnityEngine;


public class opacityTest : MonoBehaviour
{
    public Renderer skyRenderer01;
    public Renderer skyRenderer02;
    public Renderer skyRenderer03;

    public void OnSliderChanged01(float value)
    {
        // sharedMaterial changes the material asset itself, so every renderer using it changes
        // too.
        skyRenderer01.sharedMaterial.SetFloat("_Opacity", value);
    }

    public void OnSliderChanged02(float value)
    {
        skyRenderer02.sharedMaterial.SetFloat("_Opacity", value);
    }

    public void OnSliderChanged03(float value)
    {
        skyRenderer03.sharedMaterial.SetFloat("_Opacity", value);
    }
}
