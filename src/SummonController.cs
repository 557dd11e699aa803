/*
 * Drives a summoned ally that chases enemies in priority order and hits them through the player's
 * attack component. It keeps a sorted enemy list and refreshes it whenever the number of
 * Enemy-tagged objects changes. Each frame it steers at the head of that list. It removes itself
 * after five hits, or half a second after finding no enemies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SummonController : MonoBehaviour
{
    public float moveSpeed = 5f;
    public float cooldownLength = 2f;
    
    GameObject[] allEnemies;
    GameObject targetEnemy;
    GameObject player;
    float cooldown;
    int attacksLeft = 5;
    int enemyNum;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        findEnemies();

        enemyNum = allEnemies.Length;
        if(enemyNum > 0)
            targetEnemy = allEnemies[0];
        else
        {
            // Targeting itself gives a zero direction, so it stands still until destroyed.
            targetEnemy = transform.gameObject;
            StartCoroutine(killSummon());
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Five landed hits use up the summon.
        if (attacksLeft == 0)
        {
            Destroy(transform.gameObject);
        }


        // The list is rebuilt only when the enemy count differs from the last scan.
        if (enemyNum != GameObject.FindGameObjectsWithTag("Enemy").Length)
        {
            findEnemies();

            enemyNum = allEnemies.Length;
            if (enemyNum > 0)
                targetEnemy = allEnemies[0];
            else
            {
                targetEnemy = transform.gameObject;
                StartCoroutine(killSummon());
            }
        }

        Vector2 direction = targetEnemy.transform.position - transform.position;
        GetComponent<Rigidbody2D>().velocity = moveSpeed * direction.normalized;
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        // A hit needs cooldown to be exactly 0; runCooldown reaches it in one-second steps, going
        // 2, 1, 0 with the default length.
        if (collision.gameObject.tag == "Enemy" && cooldown == 0)
        {
            player.transform.GetChild(0).GetComponent<BaseAttack>().attack(collision.collider, 10);
            cooldown = cooldownLength;
            StartCoroutine(runCooldown());
            attacksLeft--;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Music notes that touch the ally are destroyed.
        if(collision.tag == "MusicNote")
        {
            Destroy(collision.gameObject);
        }
    }

    IEnumerator runCooldown()
    {
        yield return new WaitForSeconds(1f);
        // Counts down by 1 per second, restarting itself until the value is no longer above 0.
        cooldown--;
        if(cooldown > 0)
            StartCoroutine(runCooldown());
    }

    IEnumerator killSummon()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(transform.gameObject);
    }

    void findEnemies()
    {
        allEnemies = GameObject.FindGameObjectsWithTag("Enemy");

        // sort enemies
        for (int i = 0; i < allEnemies.Length; i++)
        {
            for (int j = i; j > 0; j--)
            {
                GameObject enemy = allEnemies[j];
                GameObject previousEnemy = allEnemies[j - 1];
                if (findPriority(enemy) >= findPriority(previousEnemy))
                    break;

                allEnemies[j] = previousEnemy;
                allEnemies[j - 1] = enemy;
            }
        }
    }

    int findPriority(GameObject enemy)
    {
        // Lower numbers are targeted first: mp3 0, png 1, exe 2, anything else 3.
        int priority = 0;

        if (enemy.GetComponent<Mp3Controller>() != null)
        {
            priority = 0;
        }
        else if (enemy.GetComponent<PngController>() != null)
        {
            priority = 1;
        }
        else if(enemy.GetComponent<ExeController>() != null)
        {
            priority = 2;
        }
        else
        {
            priority = 3;
        }

        return priority;
    }
}
