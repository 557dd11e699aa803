/*
 * Holds one directory's snapshot of scene objects, so that leaving a directory and coming back
 * restores them. save records and deactivates every active Enemy, every Summon-tagged object,
 * every FolderClass and the first BossFolder found; load reactivates them. The Find calls return
 * only active objects, so objects put away by an earlier save are not picked up again. On load,
 * the player's single key goes to the first locked folder reached, or to the boss folder if no
 * locked folder took it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Derives from UnityEngine.Object and is created with new rather than attached to a GameObject.
/// </summary>
public class DirectoryClass : Object
{
    public string dir;
    public Vector3 loc = new Vector3(0f, 0f, 0f);
    public bool hasKey = false;

    private List<GameObject> enemies = new List<GameObject>();
    private List<GameObject> folders = new List<GameObject>();
    private GameObject bossF;

    public DirectoryClass(string n){
        this.dir = n;
    }

    public static void coma(GameObject go){
        go.SetActive(false);
    }

    public static void poke(GameObject go){
        go.SetActive(true);
    }

    public void load(){
        foreach(GameObject go in this.enemies){
            poke(go);
        }
        foreach(GameObject go in folders){
            poke(go);
            if(go.GetComponent<FolderClass>().locked) {
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                if(player.GetComponent<PlayerMovement>().hasKey){
                    player.GetComponent<PlayerMovement>().hasKey = false;
                    go.GetComponent<FolderClass>().Unlock();
                }
            }
        }
        if(bossF != null) {
            poke(bossF);
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if(player.GetComponent<PlayerMovement>().hasKey){
                player.GetComponent<PlayerMovement>().hasKey = false;
                bossF.GetComponent<BossFolder>().Unlock();
            }
        }
    }


    public void save(){
        // Each list is cleared first, so a repeated save replaces the stored objects instead of
        // adding to them.
        this.enemies.Clear();
        Enemy[] allEnemies = GameObject.FindObjectsOfType<Enemy>();
        foreach(Enemy go in allEnemies){
            this.enemies.Add(go.gameObject);
            coma(go.gameObject); // deactivate
        }
        GameObject[] bossSummonedEnemies = GameObject.FindGameObjectsWithTag("Summon");
        foreach(GameObject go in bossSummonedEnemies){ // these arent seen by findobjectoftype
            this.enemies.Add(go);
            coma(go); // deactivate
        }

        this.folders.Clear();
        FolderClass[] allFolders = GameObject.FindObjectsOfType<FolderClass>();
        foreach(FolderClass go in allFolders){
            this.folders.Add(go.gameObject);
            coma(go.gameObject); // deactivate
        }

        BossFolder[] bossFolder = GameObject.FindObjectsOfType<BossFolder>();
        if(bossFolder.Length != 0){
            this.bossF = bossFolder[0].gameObject;
            coma(this.bossF); // deactivate
        }
        
    }
}
