using UnityEngine;

public class Mp3Controller : Enemy
{
    public float projectileSpeed = 3;
    public GameObject MusicNote;

    // Start is called before the first frame update
    void Start()
    {
        InitializeEnemy();
        // Fires every 1.5 s after a 1 s delay until this object is destroyed or disabled.
        InvokeRepeating("ShootSound", 1.0f, 1.5f);
    }

    // Update is called once per frame
    void Update()
    {
        UpdateEnemy();
    }

    void ShootSound()
    {
        // The note is parented to this enemy, so it moves with it and is destroyed along with it.
        GameObject toInstantiate = Instantiate(MusicNote, transform);
        toInstantiate.GetComponent<Rigidbody2D>().velocity = projectileSpeed * (player.transform.position - transform.position).normalized;
    }
}
