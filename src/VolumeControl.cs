using UnityEngine;
using UnityEngine.UI;

public class VolumeControl : MonoBehaviour
{

    public Slider volumeSlider;
    public AudioSource audioSource;

    readonly static string musicPref = "musicPref";

    // Start is called before the first frame update
    void Start()
    {
        // Update overwrites this each frame with the saved preference, which defaults to 1 if
        // never set.
        volumeSlider.value = 1f;
        volumeSlider.onValueChanged.AddListener(SetVolume);
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame so all VolumeControl instances stay in sync.
        volumeSlider.value = PlayerPrefs.GetFloat(musicPref, 1);
        audioSource.volume = PlayerPrefs.GetFloat(musicPref, 1);
    }

    public void SetVolume(float volume)
    {
        PlayerPrefs.SetFloat(musicPref, volume);
       
    }
}
