/*
 * Base class for enemies. Subclasses call InitializeEnemy once at start and UpdateEnemy every
 * frame. InitializeEnemy finds the player and sets health by whether the first child is a key;
 * UpdateEnemy handles death once health is exactly zero. Stun zeroes the velocity and holds
 * isStunned true for the given time, which ExeController's Dash checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    // Contains data about the current enemy and the player

    protected GameObject player;

    public int health;

    public bool isStunned = false;

    public bool hasKey = false;

    protected void InitializeEnemy(){
        player = GameObject.FindGameObjectWithTag("Player");
        // An enemy carrying a key gets 5 health; any other enemy gets 3.
        if(gameObject.transform.childCount > 0 && gameObject.transform.GetChild(0).gameObject.GetComponent<KeyControl>() != null) {
            health = 5;
        }
        else {
            health = 3;
        }
    }


    protected void UpdateEnemy(){
        if(health == 0){
            if(gameObject.transform.childCount > 0 && gameObject.transform.GetChild(0).gameObject.GetComponent<KeyControl>() != null) {
                // The key child is cloned and dropped at the enemy's position before the enemy and
                // its original child are destroyed.
                Instantiate(gameObject.transform.GetChild(0).gameObject, gameObject.transform.position, Quaternion.identity).GetComponent<KeyControl>().Drop();
            }
            
            // The type is checked in the order EXE, PNG, MP3, and each adds one to its stat in the
            // player's PlayerStats. An enemy with none of these controllers is not destroyed here.
            if(gameObject.GetComponent<ExeController>() != null){
                player.gameObject.GetComponent<PlayerStats>().IncreaseStat("EXE", 1);
                Destroy(gameObject);
                return;
            } else if (gameObject.GetComponent<PngController>() != null) {
                player.gameObject.GetComponent<PlayerStats>().IncreaseStat("PNG", 1);
                Destroy(gameObject);
                return;
            } else if(gameObject.GetComponent<Mp3Controller>() != null){
                player.gameObject.GetComponent<PlayerStats>().IncreaseStat("MP3", 1);
                Destroy(gameObject);
                return;
            }
        }
    }

    public void Stun(float stunTime)
    {
        if(gameObject.GetComponent<Rigidbody2D>() != null) {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        }
        StartCoroutine(StunRoutine(stunTime));
    }

    private IEnumerator StunRoutine(float stunTime)
    {
        isStunned = true;
        yield return new WaitForSeconds(stunTime);
        isStunned = false;
    }
}
