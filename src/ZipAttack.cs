/*
 * Drops a zip bomb at this object's position on each Z press while the player has more than 0
 * bombs.
 */
using UnityEngine;

public class ZipAttack : MonoBehaviour
{
    public PlayerStats player;
    public GameObject zipBomb;
    void Update()
    {
        if (player.bombs > 0 && Input.GetKeyDown(KeyCode.Z))
        {
            Instantiate(zipBomb, this.transform.position, Quaternion.identity);
        }
    }
}
