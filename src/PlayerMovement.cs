using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Vector2 movement;
    public Vector2 dashVelocity = new Vector2(0,0);
    public bool hasKey;
    public int needKey;

    Rigidbody2D rb;
    float speed = 5f;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        float moveX = Input.GetAxisRaw("Horizontal");
        float moveY = Input.GetAxisRaw("Vertical");
        // Normalizing keeps diagonal movement at the same speed as straight movement.
        movement = new Vector2(moveX, moveY).normalized;

        // The dash velocity is added to walking velocity; SpecialAttacks writes it every frame.
        rb.velocity = movement * speed + dashVelocity;
    }
}
