/*
 * Drives the boss with two timers started in Start. PickAttack fires every 5 s starting at 3 s,
 * and Dash fires every 5 s starting at 5 s, so each dash comes 2 s after an attack. An attack
 * spawns a prefab: a firewall from an arena edge, a DVD logo, or a summon folder at a random spot.
 * The boss moves only by impulses.
 */
using UnityEngine;

public class BossController : Enemy
{
    public GameObject firewall, dvdLogo, summonFolder;

    public float wallSpeed, dashSpeed;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("PickAttack",3,5);
        InvokeRepeating("Dash",5,5);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void PickAttack(){
        switch (Random.Range(0,3)){
            case 0:
                MakeFirewall();
                break;
            case 1:
                MakeDVD();
                break;
            case 2:
                SummonFiles();
                break;
            case 3:
                PlayMusic();
                break;
        }
    }

    void Dash(){
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        // The target is a random point with x in [-6, 6] and y in [-2.5, 1.5]. Only its direction
        // counts, and velocity was zeroed just before, so every dash starts from rest with an
        // impulse of size dashSpeed.
        gameObject.GetComponent<Rigidbody2D>().AddForce(dashSpeed * ((new Vector3(Random.Range(-6f, 6f),Random.Range(-2.5f,1.5f))) - gameObject.transform.position).normalized, ForceMode2D.Impulse);
    }

    void MakeFirewall(){
        // The first coin flip picks horizontal or vertical travel and the second picks the side.
        // For example, the left spawn at x -7.5 moves right at wallSpeed.
        if(Random.Range(0,2) == 0){
            if(Random.Range(0,2) == 0){
                Instantiate(firewall, new Vector3(-7.5f, Random.Range(-2f,1f), 0f), Quaternion.identity).GetComponent<Rigidbody2D>().velocity = new Vector2(wallSpeed, 0f);
            }
            else{
                Instantiate(firewall, new Vector3(7.5f, Random.Range(-2f,1f), 0f), Quaternion.identity).GetComponent<Rigidbody2D>().velocity = new Vector2(-1* wallSpeed, 0f);
            }
        }
        else{
            if(Random.Range(0,2) == 0){
                Instantiate(firewall, new Vector3(Random.Range(-6f, 6f), 2.25f, 0f), Quaternion.identity).GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -1* wallSpeed);
            }
            else{
                Instantiate(firewall, new Vector3(Random.Range(-6f, 6f), -3f, 0f), Quaternion.identity).GetComponent<Rigidbody2D>().velocity = new Vector2(0f, wallSpeed);

            }
        }
    }

    void MakeDVD(){
        // Spawned at the prefab's own position; DvdController.Start then moves it to a start
        // corner.
        Instantiate(dvdLogo);
    }

    void SummonFiles() {
        Instantiate(summonFolder, new Vector2(Random.Range(-6f, 6f), Random.Range(-2.5f,1.5f)), Quaternion.identity);
    }

    void PlayMusic() {

    }
}
