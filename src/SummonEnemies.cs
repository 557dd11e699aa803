/*
 * Spawns five enemies at its own position, one each second from 2 s to 6 s, then destroys itself
 * at 8 s.
 */
using UnityEngine;

public class SummonEnemies : MonoBehaviour
{
    public GameObject pngEnemy;
    public GameObject exeEnemy;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("SpawnEnemy", 2.0f);
        Invoke("SpawnEnemy", 3.0f);
        Invoke("SpawnEnemy", 4.0f);
        Invoke("SpawnEnemy", 5.0f);
        Invoke("SpawnEnemy", 6.0f);
        Invoke("Delete", 8.0f);
    }

    void SpawnEnemy()
    {
        // Random.Range(0, 2) is 0 or 1, giving png and exe even odds.
        int rand = Random.Range(0, 2);
        if (rand == 0)
            Instantiate(pngEnemy, transform.position, Quaternion.identity);
        else
            Instantiate(exeEnemy, transform.position, Quaternion.identity);
    }

    void Delete()
    {
        Destroy(gameObject);
    }
}
