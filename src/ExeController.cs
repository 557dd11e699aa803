/*
 * An EXE enemy that picks one of four sprites at random and then dashes at the player on a
 * repeating timer. It uses the Enemy base for health, death and stun.
 */
using UnityEngine;

public class ExeController : Enemy
{
    private Vector2 moveToPos;
    public float dashRate;
    public float dashSpeed;
    public Sprite sprite1, sprite2, sprite3, sprite4;

    // Start is called before the first frame update
    void Start()
    {
        SpriteRenderer spr = GetComponent<SpriteRenderer>();
        int spriteNum = Random.Range(0, 4);
        if (spriteNum == 0)
        {
            spr.sprite = sprite1;
        }
        else if (spriteNum == 1)
        {
            spr.sprite = sprite2;
        }
        else if (spriteNum == 2)
        {
            spr.sprite = sprite3;
        }
        else if (spriteNum == 3)
        {
            spr.sprite = sprite4;
        }
        
        InitializeEnemy();
        // The first dash comes at a random time within one dashRate, so EXEs spawned together
        // don't dash in step.
        InvokeRepeating("Dash",Random.Range(0f,dashRate),dashRate);
    }

    // Update is called once per frame
    void Update()
    {
        UpdateEnemy();
        
    }

    void Dash(){
        if(!isStunned) {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
            // Velocity is cleared first, so each dash is an impulse of exactly dashSpeed toward
            // the player's current position.
            GetComponent<Rigidbody2D>().AddForce(dashSpeed * (player.transform.position - transform.position).normalized, ForceMode2D.Impulse);
        }
    }
}
