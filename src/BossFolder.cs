using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Boss folder needing two unlock steps: lock1 is cleared by the first Unlock, lock2 by the second.
/// </summary>
public class BossFolder : MonoBehaviour
{

    public string fileName = "McDaffee";
    public string filePath = "root/documents";
    public Vector3 loc = new Vector3(0f, 0f, 0f);

    public bool lock1 = true;
    public bool lock2 = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && IsPlayerHere() && !lock1 && !lock2) {
            // Clears the saved directory state before leaving for another scene.
            NavigatorScript.directories.Clear();
            FileDirectory.ChangeDirectory(filePath);
        }
    }


    /// <summary>
    /// The first call (lock1 set) swaps the lock sprite for a key sprite and sets which depth must
    /// supply the next key; the second shows the folder and clears lock2.
    /// </summary>
    public void Unlock() {
        if(!lock1) {
            lock2 = false;
            gameObject.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().enabled = false; //disables key
            gameObject.GetComponent<SpriteRenderer>().enabled = true; //enables OG folder
        }
        else {
            gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false; //disables lock
            gameObject.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().enabled = true; //enables key

            GameObject player = GameObject.FindGameObjectWithTag("Player");
            // Needs a key from two levels below root, capped at MAX_DEPTH.
            player.GetComponent<PlayerMovement>().needKey = NavigatorScript.getDepth("root") + 2;
            if(player.GetComponent<PlayerMovement>().needKey > NavigatorScript.MAX_DEPTH) {//if depth of subfolder needed to open boss folder is greater than max depth, sets value to max depth
                player.GetComponent<PlayerMovement>().needKey = NavigatorScript.MAX_DEPTH; 
            }
            lock1 = false;
            
        }
    }

    private bool IsPlayerHere() {
        Collider2D player = GameObject.Find("Player").GetComponent<Collider2D>();
        Collider2D folder = gameObject.GetComponent<Collider2D>();
        return Physics2D.IsTouching(player, folder);
    }
}
