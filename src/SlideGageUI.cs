/*
 * Sets the assigned slider's value directly, with no clamping or scaling of its own.
 */
using UnityEngine;

public class SlideGageUI : MonoBehaviour
{
    [SerializeField]
    private UISlider slider = null;

    public void Refresh_SliderValue(float value)
    {
        slider.value = value;
    }
}
