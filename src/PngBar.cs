/*
 * Shows the player's PNG charge on a UI slider, hiding the fill image when the slider sits at its
 * minimum.
 */
using UnityEngine;
using UnityEngine.UI;

public class PngBar : MonoBehaviour
{
    public PlayerStats player;
    public Image fillImage;
    Slider slider;

    readonly static string pngPref = "pngPref";

    void Awake() 
    {
        slider = GetComponent<Slider>();
    }

    void Update()
    {
        if(slider.value <= slider.minValue)
            fillImage.enabled = false;
        if (slider.value > slider.minValue && !fillImage.enabled)
            fillImage.enabled = true;

        // A charge of 8 maps to 100, and 2 maps to 25.
        PlayerPrefs.SetFloat(pngPref, PlayerStats.png /8.0f * 100);
        slider.value = PlayerPrefs.GetFloat(pngPref);
    }
}
