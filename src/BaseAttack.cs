/*
 * Runs the player's melee attack every frame. It places the attack object beside its parent, on
 * whichever side the mouse is. On a left click it hits every collider that overlaps its hitbox.
 * attack applies damage, a stun, a red flash and knockback to Enemy-tagged objects, and destroys
 * MusicNote-tagged ones. It reads playerTransform, so it depends on Update having run first. A hit
 * starts two coroutines: one clears the cooldown flag after cooldownLength, and one plays the
 * swipe sprites. A click that overlaps nothing starts no cooldown and no animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class BaseAttack : MonoBehaviour
{
    private Transform playerTransform;
    public GameObject Bullet;
    public float bulletSpeed;
    /// <summary>
    /// Works as a flag: 0 means ready and 1 means cooling down. Update sets it and runCooldown
    /// clears it.
    /// </summary>
    private int cooldown = 0;
    public float cooldownLength = 0.5f;
    public float knockback = 20f;
    public Sprite cursor, swipe1, swipe2, swipe3;
    public string bluescreen = "bluescreen";

    // Update is called once per frame
    void Update()
    {
        // Read again every frame from the parent, which is treated as the player.
        playerTransform = transform.parent; // player GO
        Vector3 playerPos = playerTransform.position;

        //get mouse position
        float mouseX = Input.mousePosition.x;
        float mouseY = Input.mousePosition.y;

        Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(mouseX, mouseY, Camera.main.nearClipPlane));

        Collider2D hitbox = GetComponent<Collider2D>();

        // place attack on the side of the mouse
        if (playerPos.x >= mousePos.x)
        {
            transform.position = new Vector3(playerPos.x - 0.6f, playerPos.y, transform.position.z);
            hitbox.offset = new Vector2(-.4f, 0f);
        }
        else
        {
            transform.position = new Vector3(playerPos.x + .6f, playerPos.y, transform.position.z);
            hitbox.offset = new Vector2(.4f, 0f);
        }


        ContactFilter2D filter = new ContactFilter2D();
        List<Collider2D> enemyList = new List<Collider2D>();

        

        //check if player left clicks
        if (Input.GetMouseButtonDown(0) && cooldown == 0)
        {
            // NoFilter accepts every layer and trigger, so every overlapping collider lands in
            // enemyList whatever its tag, and attack then sorts them by tag.
            if(hitbox.OverlapCollider(filter.NoFilter(), enemyList) > 0) {
                foreach(Collider2D enemy in enemyList)
                {
                    attack(enemy, knockback);
                }

                cooldown = 1;
                StartCoroutine(runCooldown());
                StartCoroutine(SwipeAnimation());
            }
        }
    }

    public void attack(Collider2D enemy, float knockback)
    {
        Vector3 playerPos = playerTransform.position;

        if(enemy.gameObject.tag == "Enemy") {
            enemy.GetComponent<Enemy>().Stun(0.5f);
            // Health drops by exactly one per hit, so Enemy's check for health equal to zero is
            // reached; an enemy with 3 health falls on the third hit.
            enemy.GetComponent<Enemy>().health -= 1;
            if(enemy.name == "AntiVirus" && enemy.GetComponent<Enemy>().health == 0) {
                SceneManager.LoadScene(bluescreen);
            }
            enemy.GetComponent<SpriteRenderer>().color = Color.red;
            // A defeated enemy stays red, and no color reset is queued for it.
            if(enemy.GetComponent<Enemy>().health > 0) { //fixes reset color after MP3 is broken
                StartCoroutine(ResetSpriteColor(enemy.gameObject));
            }

            if (enemy.gameObject.GetComponent<Mp3Controller>() == null)
            {
                Rigidbody2D body = enemy.gameObject.GetComponent<Rigidbody2D>();
                // The push points from the player to the enemy. With the enemy at (3, 4) and the
                // player at the origin, the direction is (0.6, 0.8), and knockback 20 gives an
                // impulse of (12, 16).
                Vector3 dir = (enemy.gameObject.transform.position - playerPos).normalized;
                body.AddForce(dir * knockback, ForceMode2D.Impulse);
            }
                
        }
        else if(enemy.gameObject.tag == "MusicNote") {
            Destroy(enemy.gameObject);
        }
    }


    private IEnumerator runCooldown(){
        yield return new WaitForSeconds(cooldownLength);
        cooldown -= 1;
    }

    IEnumerator ResetSpriteColor(GameObject enemy)
    {
        yield return new WaitForSeconds(0.2f);

        // Unity's object bool test is false if the enemy was destroyed during the 0.2 s wait.
        if(enemy) {
            enemy.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    /// <summary>
    /// Shows three swipe frames for 0.1 s each, then restores the cursor sprite, about 0.3 s in
    /// all.
    /// </summary>
    private IEnumerator SwipeAnimation()
    {
        GetComponent<SpriteRenderer>().sprite = swipe1;
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().sprite = swipe2;
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().sprite = swipe3;
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().sprite = cursor;
    }

    /// <summary>
    /// The first matching controller wins, checked in the order MP3, PNG, EXE; anything else gives
    /// "Other".
    /// </summary>
    private string findEnemyType(Collider2D enemy)
    {
        string enemyType = "";
        if(enemy.GetComponent<Mp3Controller>() != null) 
        {
            enemyType = "MP3";
        }
        else if(enemy.GetComponent<PngController>() != null) 
        {
            enemyType = "PNG";
        }
        else if(enemy.GetComponent<ExeController>() != null) 
        {
            enemyType = "EXE";
        }
        else{
            enemyType = "Other";
        }
        return enemyType;
    }
}
