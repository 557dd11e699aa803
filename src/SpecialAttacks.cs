/*
 * Runs three player abilities, each costing 3 charge: a dash on Space from exe, a heal and enemy
 * stun on Q from mp3, and an ally summon on F from png. The dash speed decays each frame and is
 * handed to PlayerMovement, which adds it to walking velocity. While the dash is fast the player
 * is invincible, and ramming an enemy deals damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpecialAttacks : MonoBehaviour
{
    public GameObject PngAlly;
    public GameObject musicNote;
    public float dashSpeed = 15f;
    public float dashDuration = 0.8f;

    Vector2 dashDestination = new Vector2(0,0);
    Vector2 dashVelocity = new Vector2(0, 0);
    Vector2 cursorPos = new Vector2(0, 0);
    float dashStart;
    Vector3 playerPos;
    bool isDashing;
    // Start is called before the first frame update
    void Start()
    {
        dashStart = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // exe > 2 means at least the 3 that the dash spends.
        if (Input.GetKeyDown(KeyCode.Space) && PlayerStats.exe > 2)
        {
            this.transform.GetComponent<PlayerStats>().DecreaseStat("EXE", 3);
            // dashDestination
            float mouseX = Input.mousePosition.x;
            float mouseY = Input.mousePosition.y;

            Vector2 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(mouseX, mouseY, Camera.main.nearClipPlane));

            playerPos = transform.position;

            dashDestination = mousePos - (Vector2)playerPos;
            // The dash follows the current movement input, so standing still gives a zero dash
            // while the charge is still spent.
            dashDestination = GetComponent<PlayerMovement>().movement.normalized;

            dashStart = Time.time;
        }

        // Lerp clamps its fraction, so speed falls from dashSpeed to 0 over dashDuration: at 15
        // and 0.8 s it is 7.5 after 0.4 s.
        dashVelocity = Vector2.Lerp(dashDestination * dashSpeed, new Vector2(0, 0), (Time.time - dashStart) / dashDuration);

        this.transform.GetComponent<PlayerMovement>().dashVelocity = dashVelocity;

        if(Input.GetKeyDown(KeyCode.Q) && PlayerStats.mp3 > 2)
        {
            this.transform.GetComponent<PlayerStats>().DecreaseStat("MP3", 3);
            this.transform.GetComponent<PlayerStats>().IncreaseStat("HP", 20);
            GameObject[] allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
            foreach (GameObject e in allEnemies)
            {
                e.GetComponent<Enemy>().Stun(2);
            }
            GameObject sungNote = Instantiate(musicNote, transform);
            // The note pops upward and is removed 0.13 s later by destroyNote.
            sungNote.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 11), ForceMode2D.Impulse);

            StartCoroutine(destroyNote(sungNote));
            
        }

        if(Input.GetKeyDown(KeyCode.F) && PlayerStats.png > 2)
        {
            this.transform.GetComponent<PlayerStats>().DecreaseStat("PNG", 3);
            GameObject summon = Instantiate(PngAlly, this.transform.position, this.transform.rotation);
            summon.tag = "Summon";
        }

        // isDashing clears the flag once when the dash ends rather than every frame, which leaves
        // PlayerStats' own invincibility timer alone.
        if(dashVelocity.magnitude > 0.5f)
        {
            isDashing = true;
            this.transform.GetComponent<PlayerStats>().isInvincible = true;
        }
        else
        {
            if (isDashing == true)
            {
                isDashing = false;
                this.transform.GetComponent<PlayerStats>().isInvincible = false;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // With the defaults, speed stays at 5 or more for the first two thirds of the dash, about
        // 0.53 s.
        if (collision.gameObject.tag == "Enemy" && dashVelocity.magnitude >= 5f)
        {
            // dashing into enemy MATE
            this.transform.GetChild(0).GetComponent<BaseAttack>().attack(collision.collider, 10);
        }
    }

    IEnumerator destroyNote(GameObject sungNote)
    {
        yield return new WaitForSeconds(0.13f);
        Destroy(sungNote);
    }
}
