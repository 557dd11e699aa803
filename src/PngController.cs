/*
 * Chases the player at enemySpeed wearing one of six random sprites, stopping when within one unit
 * or while stunned.
 */
using UnityEngine;

public class PngController : Enemy
{
    public float enemySpeed;
    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite sprite3;
    public Sprite sprite4;
    public Sprite sprite5;
    public Sprite sprite6;


    // Start is called before the first frame update
    void Start()
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        // Int Random.Range excludes its maximum, so rand is 0 to 5 and each sprite has a 1 in 6
        // chance.
        int rand = Random.Range(0, 6);
        if (rand == 0)
            sr.sprite = sprite1;
        else if (rand == 1)
            sr.sprite = sprite2;
        else if (rand == 2)
            sr.sprite = sprite3;
        else if (rand == 3)
            sr.sprite = sprite4;
        else if (rand == 4)
            sr.sprite = sprite5;
        else if (rand == 5)
            sr.sprite = sprite6;

        InitializeEnemy();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateEnemy();
        // UpdateEnemy runs first, even while stunned, and the chase is skipped for that frame.
        if (isStunned)
            return;

        Vector2 direction = player.transform.position - transform.position;
        if (direction.magnitude > 1)
        {
            GetComponent<Rigidbody2D>().velocity = enemySpeed * direction.normalized;
        }
        else
        {
            // Within one unit it stops instead of pushing into the player.
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }
}
