/*
 * Wraps the shield's UI Slider. SetMaxShield sets the range and fills the bar, while SetShield
 * moves only the value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldBar : MonoBehaviour
{
    public Slider slider;

    public void SetMaxShield(int shieldPoints)
    {
        slider.maxValue = shieldPoints;
        slider.value = shieldPoints;
    }

    public void SetShield(int shieldPoints)
    {
        slider.value = shieldPoints;
    }
}
