/*
 * Leaves a trail of fire as the firewall moves: one fire at spawn, then another each time it has
 * travelled more than 0.5 units from the last one. It is destroyed on entering a Window-tagged
 * trigger, but only after its first second.
 */
using UnityEngine;

public class FirewallController : MonoBehaviour
{
    Vector2 oldPos;
    float startTime;
    public GameObject fire;
    // Start is called before the first frame update
    void Start()
    {
        oldPos = transform.position;
        startTime = Time.time;
        Instantiate(fire, this.transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        if(Vector2.Distance(transform.position, oldPos) > 0.5) {
            Instantiate(fire, this.transform.position, Quaternion.identity);
            oldPos = transform.position;
        }
    }

    void OnTriggerEnter2D (Collider2D other){
        Debug.Log("Hit something");
        if(other.gameObject.tag == "Window"){
            if(Time.time - startTime > 1) {
                Destroy(gameObject);
            }
        }
    }
}
