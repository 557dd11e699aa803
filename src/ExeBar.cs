/*
 * Shows EXE progress on a slider. Each frame it stores PlayerStats.exe as a percentage of 8 in
 * PlayerPrefs and reads it back, so exe 2 gives 25.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExeBar : MonoBehaviour
{
    public PlayerStats player;
    public Image fillImage;
    private Slider slider;
    private static readonly string exePref = "exePref";

    private void Awake()
    {
        slider = GetComponent<Slider>();
    }

    private void Update()
    {
        if(slider.value <= slider.minValue)
        {
            fillImage.enabled = false;
        }

        if(slider.value > slider.minValue && !fillImage.enabled)
        {
            fillImage.enabled = true;
        }

        PlayerPrefs.SetFloat(exePref, PlayerStats.exe / 8f * 100);
        slider.value = PlayerPrefs.GetFloat(exePref);
    }
}
