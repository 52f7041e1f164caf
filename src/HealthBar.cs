/*
 * Wraps a UI Slider. SetMaxHealth sets the range and fills the bar, while SetHealth moves only the
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{

    public Slider slider;

    public void SetMaxHealth(int health)
    {
        slider.maxValue = health;
        slider.value = health;
    }

    public void SetHealth(int health) 
    {
        slider.value = health;
    }


}
