/*
 * Volume menu. Start sets the musicVolume preference to 1 if it is missing, then loads it into the
 * slider. changeVolume applies the slider value to the global AudioListener volume, shows it as a
 * rounded percent and saves it back.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class MenuScript : MonoBehaviour
{

    [SerializeField] private TMP_Text volumeTxt;
    [SerializeField] private Slider volumeSlider;

    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("musicVolume"))
        {
            PlayerPrefs.SetFloat ("musicVolume", 1);
            load();
        }

        else 
        {
            load();
        }
    }

    public void changeVolume() 
    {
        // A slider value of 0.756 gives 75.6, which is shown as 76.
        double percent = volumeSlider.value * 100;
        AudioListener.volume = volumeSlider.value;
        volumeTxt.text = System.Math.Round(percent).ToString();
        save();
    }

    private void load() 
    {
        volumeSlider.value = PlayerPrefs.GetFloat("musicVolume");
    }

    private void save() 
    {
        PlayerPrefs.SetFloat("musicVolume", volumeSlider.value);
    }

}
