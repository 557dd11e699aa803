/*
 * Moves a DVD logo around four named waypoints. Start picks one of two start corners and its
 * matching route. Each frame, Update sets the velocity toward the current waypoint at a fixed
 * speed. Touching that waypoint's trigger moves on to the next one and changes the color, and
 * reaching the fourth waypoint destroys the logo.
 */
using UnityEngine;

public class DvdController : MonoBehaviour
{
    private GameObject[] path;

    private int movingTowards = 0;

    private static Color[] colors = new Color[] {Color.black, Color.red, Color.blue, Color.green};
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        if(Random.Range(0,2) == 0) {
            transform.position = new Vector2 (6.22f, 2.2f);
            path = new GameObject[4];
            path [0] = GameObject.Find("bottomWaypoint");
            path [1] = GameObject.Find("leftWaypoint");
            path [2] = GameObject.Find("topWaypoint");
            path [3] = GameObject.Find("bottomRightWaypoint");
        }
        else {
            transform.position = new Vector2(-6.87f, -3.04f);
            path = new GameObject[4];
            path [0] = GameObject.Find("topWaypoint");
            path [1] = GameObject.Find("rightWaypoint");
            path [2] = GameObject.Find("bottomWaypoint");
            path [3] = GameObject.Find("topLeftWaypoint");
        }
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Rigidbody2D>().velocity = speed * (path[movingTowards].transform.position - transform.position).normalized;
    }

    void OnTriggerEnter2D(Collider2D other){
        // Waypoints are matched by name, so any other trigger touched on the way is ignored.
        if(other.gameObject.name == path[movingTowards].name){
            if (movingTowards == 3) {
                Destroy(gameObject);
            }
            else{
                movingTowards++;
                // Indexes 1, 2 and 3 give red, blue and green.
                GetComponent<SpriteRenderer>().color = colors[movingTowards];
            }
            
        }
    }
}
