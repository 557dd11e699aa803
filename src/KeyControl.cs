/*
 * A key that rides inside an enemy until Drop is called on a copy at the enemy's death. Drop hides
 * child 0's sprite and shows child 1's sprite and the key's own. Only a dropped key, when touched,
 * sets the player's hasKey and then destroys itself.
 */
using UnityEngine;

public class KeyControl : MonoBehaviour
{

    public bool isDropped = false;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Drop() {
        isDropped = true;
        gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        if(collider.gameObject.CompareTag("Player") && isDropped){
            collider.gameObject.GetComponent<PlayerMovement>().hasKey = true;
            Destroy(gameObject);
        }
    }
}
