/*
 * Plays the battle clip while any Enemy-tagged object exists, and the corrupt clip once none
 * remain.
 */
using UnityEngine;

public class MusicSwitch : MonoBehaviour
{
    public AudioSource BGM;
    public AudioClip battle;
    public AudioClip corrupt;
    public PlayerStats player;
    // Update is called once per frame
    void Update()
    {
        GameObject enemy = GameObject.FindWithTag("Enemy");

        // Only these two clips are swapped; any other clip is left playing.
        if (enemy == null)
        {
            if (BGM.clip == battle)
                ChangeBGM(corrupt);
        }
        else
        {
            if (BGM.clip == corrupt)
                ChangeBGM(battle);
        }
    }

    public void ChangeBGM(AudioClip music)
    {
        BGM.Stop();
        BGM.clip = music;
        BGM.Play();
    }
}
