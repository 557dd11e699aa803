/*
 * Moves a music note in a wave around its launch velocity, and destroys it when it stops or leaves
 * the screen.
 */
using UnityEngine;

public class MusicProjectile : MonoBehaviour
{
    public float frequency = 1;
    public float amplitude = 1;

    Vector2 perpendicularVector;
    Vector2 initialVelocity;

    float createTime;

    void Start()
    {
        // Reads the launch velocity the spawner set; its perpendicular has the same length, turned
        // 90 degrees.
        perpendicularVector = Vector2.Perpendicular(GetComponent<Rigidbody2D>().velocity);
        initialVelocity = GetComponent<Rigidbody2D>().velocity;
        createTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Rigidbody2D>().velocity == new Vector2(0,0))
            Destroy(gameObject);
        // The sideways swing peaks at amplitude times the launch speed.
        GetComponent<Rigidbody2D>().velocity = initialVelocity + perpendicularVector * amplitude * Mathf.Sin((Time.time - createTime) * frequency);

    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
