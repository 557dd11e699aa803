/*
 * Shows the player's MP3 charge on a UI slider, hiding the fill image when the slider sits at its
 * minimum.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mp3Bar : MonoBehaviour
{
    public PlayerStats player;
    public Image fillImage;
    Slider slider;

    private static readonly string mp3Pref = "mp3Pref";

    void Awake()
    {
        slider = GetComponent<Slider>();
    }

    void Update()
    {
        if (slider.value <= slider.minValue)
            fillImage.enabled = false;
        if (slider.value > slider.minValue && !fillImage.enabled)
            fillImage.enabled = true;

        // A charge of 8 maps to 100, and 4 maps to 50.
        PlayerPrefs.SetFloat(mp3Pref, PlayerStats.mp3 / 8.0f * 100);
        slider.value = PlayerPrefs.GetFloat(mp3Pref);
    }
}
