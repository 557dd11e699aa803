/*
 * Holds the player's health and the three ability charges (mp3, exe, png) as static counters read
 * by the UI bars and ability scripts. It applies contact damage with one second of invincibility
 * after each hit, and loads the game-over scene once health reaches 0. IncreaseStat and
 * DecreaseStat change the charges and clamp them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerStats : MonoBehaviour
{
    /// <summary>
    /// These are static, so every script reads the same values without needing a reference.
    /// </summary>
    public static int health, mp3, exe, png;
    public int bombs;
    public AudioSource hurt;
    public string GameOver;

    public bool isInvincible;
    // Start is called before the first frame update
    void Start()
    {
        health = 100;
        isInvincible = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Charges are reset here because static values persist across scene loads; Start restores
        // health.
        if (health <= 0)
        {
            mp3 = 0;
            exe = 0;
            png = 0;
            EndGame(GameOver);
        }
    }

    void EndGame(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        // Stay fires every physics step while touching; the invincibility window keeps this to one
        // hit per second.
        if (collision.gameObject.tag == "Enemy")
        {
            TakeDamage(10);
        }
        else if (collision.gameObject.tag == "DVD")
        {
            TakeDamage(15);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "MusicNote")
        {
            TakeDamage(10);
            // Notes are removed on hit, while fire stays in place.
            Destroy(collision.gameObject);
        }
        else if (collision.gameObject.tag == "Fire")
        {
            TakeDamage(20);
        }
    }

    void TakeDamage(int damage = 10)
    {
        if (!isInvincible)
        {
            // Stop then Play restarts the hurt sound even if it is still playing.
            hurt.Stop();
            hurt.Play();
            health -= damage;
            BecomeInvincible(1.0f);
        }
    }

    // Handles our invincibility duration
    public void BecomeInvincible(float timeInvincible)
    {
        StartCoroutine(InvincibilityRoutine(timeInvincible));
    }

    /// <summary>
    /// Returns the clamped new value: exe, png and mp3 cap at 8 and HP at 100, while an unknown
    /// name returns -1 with no change.
    /// </summary>
    public int IncreaseStat(string statName, int amount)
    {
        if (statName == "EXE")
        {
            exe += amount;
            if (exe > 8)
                exe = 8;
            return exe;
        }

        if (statName == "PNG")
        {
            png += amount;
            if (png > 8)
                png = 8;
            return png;
        }

        if (statName == "MP3")
        {
            mp3 += amount;
            if (mp3 > 8)
                mp3 = 8;
            return mp3;
        }

        if (statName == "HP")
        {
            health += amount;
            if (health > 100)
                health = 100;
            return health;
        }

        return -1;
    }

    /// <summary>
    /// Values floor at 0; HP is not handled here and, like any unknown name, returns -1.
    /// </summary>
    public int DecreaseStat(string statName, int amount)
    {
        if (statName == "EXE")
        {
            exe -= amount;
            if (exe < 0)
                exe = 0;
            return exe;
        }

        if (statName == "PNG")
        {
            png -= amount;
            if (png < 0)
                png = 0;
            return png;
        }

        if (statName == "MP3")
        {
            mp3 -= amount;
            if (mp3 < 0)
                mp3 = 0;
            return mp3;
        }

        return -1;
    }

    IEnumerator InvincibilityRoutine(float timeInvincible)
    {
        isInvincible = true;
        yield return new WaitForSeconds(timeInvincible);
        isInvincible = false;
    }
}
