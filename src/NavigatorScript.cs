/*
 * Builds and tracks a procedurally generated folder tree that the player walks through as rooms,
 * using the static directories map and the current path as shared state. load_dir saves the room
 * being left, then either generates the target with gen_dir or restores it, places the player, and
 * only then updates the path with setDir. gen_dir lays out a back folder to the parent, a 7 by 3
 * grid of child folders and enemies, a boss folder in the root room, and an enemy carrying a key
 * when the player's needKey depth matches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;

public class NavigatorScript : MonoBehaviour
{

    /// <summary>
    /// The run begins in this path, which getDepth rates at depth 5.
    /// </summary>
    public static readonly string START = "root/users/kilroy/documents/hw";
    public static readonly int MAX_DEPTH = 6;
    public GameObject exe;
    public GameObject pic;
    public GameObject aud;
    public GameObject dir;
    public GameObject key;
    public GameObject bossFolder;
    /// <summary>
    /// This is static, so it outlives this component; Start clears it so each new scene begins with
    /// an empty tree.
    /// </summary>
    public static Dictionary<string, DirectoryClass> directories = new Dictionary<string, DirectoryClass>();
    public static string currentDirectory = "";
    public static int currentDepth;


    // Start is called before the first frame update
    void Start()
    {
        directories.Clear();
        setDir(START);
        gen_dir(START);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Depth is the segment count: "root" is 1 and "root/users" is 2.
    /// </summary>
    public static int getDepth(string n)
    {
        return (n.Count(t => t == '/')) + 1;
    }

    public static string getDir()
    {
        return currentDirectory;
    }


    void setDir(string Dir)
    {
        currentDirectory = Dir;
        currentDepth = getDepth(Dir);
        FindObjectsOfType<DirName>()[0].SetDirName(Dir);
    }


    public static string getDirName(string dir)
    {
        return currentDirectory + "/" + dir;
    }

    public static bool dir_exists(string searchName)
    {
        return directories.ContainsKey(searchName);
    }

    public void gen_dir(string dirName)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // True when the target is shallower than the current folder, that is, when moving toward
        // the root.
        bool goingDown = getDepth(getDir()) > getDepth(dirName);
        if (goingDown && player.GetComponent<PlayerMovement>().needKey == 0)
        {
            // Arms the key two levels deeper than the target, capped at MAX_DEPTH: leaving depth 5
            // for depth 4 sets needKey to 6. It is set only while needKey is 0.
            player.GetComponent<PlayerMovement>().needKey = getDepth(dirName) + 2;
            if (player.GetComponent<PlayerMovement>().needKey > MAX_DEPTH)
                player.GetComponent<PlayerMovement>().needKey = MAX_DEPTH;
        }
        bool needKey = player.GetComponent<PlayerMovement>().needKey == getDepth(dirName);
        int posX = 0;
        int posY = 0;
        if (needKey)
        {
            // The key cell is in column 0 to 6 and row 0 or 1, since Random.Range excludes its int
            // maximum.
            posX = Random.Range(0, 7);
            posY = Random.Range(0, 2);
        }
        bool spawnedKey = false;
        bool spawnedBack = false;
        bool deadEnd = false;

        // This bottom-row column is reserved for the folder leading to the room just left, or to a
        // new child.
        int randDirSpot = Random.Range(0, 7);

        DirectoryClass new_dir = new DirectoryClass(dirName);
        directories.Add(dirName, new_dir);

        // Joins every segment but the last to get the parent: "root/users/kilroy" gives
        // "root/users".
        string[] layers = dirName.Split('/');
        string prev = "";
        foreach (string item in layers.SkipLast(1))
        {
            prev = prev + item + '/';
        }
        prev = prev.TrimEnd('/');
        if (prev != "")
        {
            // The back folder sits at (-7, 2), the spot where load_dir puts a player arriving from
            // the parent.
            FolderClass prevDir = Instantiate(dir, new Vector3(-7, 2, 0), Quaternion.identity).GetComponent<FolderClass>();
            prevDir.SetName(prev, true);
            if (goingDown)
            {
                prevDir.Lock();
            }
        }
        else
        {
            // A one-segment path has no parent, so this room gets the boss folder instead.
            deadEnd = true;
        }

        for (int x = 0; x < 7; x++)
        {
            for (int y = 2; y >= 0; y--)
            {
                bool locked = false;
                // Cells run from x -4.5 to 6 and y -2 to 1.5 in steps of 1.75; each column is
                // visited top row first.
                Vector3 pos = new Vector3(-4.5f + x * 1.75f, -2 + y * 1.75f, 0);

                if (y == 0)
                {
                    if (x == randDirSpot)
                    {
                        if (goingDown)
                        {
                            locked = true;
                            // Names this folder after the room being left and records its spot, so
                            // load_dir can place the returning player on it.
                            Instantiate(dir, pos, Quaternion.identity).GetComponent<FolderClass>().SetName(getDir(), false);
                            (directories[getDir()]).loc = pos;
                        }
                        else if (getDepth(dirName) < MAX_DEPTH)
                        {
                            locked = true;
                            FolderClass new_folder = Instantiate(dir, pos, Quaternion.identity).GetComponent<FolderClass>();
                            // At MAX_DEPTH no child folder is made, so the deepest rooms have no
                            // deeper exits.
                            new_folder.SetName("placeholder", false);
                            new_folder.loc = pos;
                        }
                    }
                    else if (getDepth(dirName) < MAX_DEPTH && (Random.Range(0, 5) == 0 || !spawnedBack))
                    {
                        // The first other bottom cell always gets a folder through !spawnedBack;
                        // later ones get one with a 1 in 5 chance.
                        spawnedBack = true;
                        locked = true;
                        FolderClass new_folder = Instantiate(dir, pos, Quaternion.identity).GetComponent<FolderClass>();
                        new_folder.SetName("placeholder", false);
                        new_folder.loc = pos;
                    }
                }
                else if ((y == 2) && (x == 3) && deadEnd)
                {
                    // The top middle cell of the root room holds the boss folder.
                    Instantiate(bossFolder, pos, Quaternion.identity);
                }
                //spawn key
                if (x == posX && y == posY && needKey && !spawnedKey)
                {
                    // A folder holds this bottom cell, so the key goes to the cell above it, which holds no folder.
                    if (locked) pos.y += 1.75f;
                    GameObject enemy;
                    switch (Random.Range(1, 4))
                    {
                        case 1:
                            enemy = Instantiate(exe, pos, Quaternion.identity);
                            enemy.GetComponent<ExeController>().hasKey = true;
                            break;
                        case 2:
                            enemy = Instantiate(pic, pos, Quaternion.identity);
                            enemy.GetComponent<PngController>().health = 9;
                            break;
                        default:
                            enemy = Instantiate(aud, pos, Quaternion.identity);
                            enemy.GetComponent<Mp3Controller>().health = 9;
                            break;
                    }
                    Instantiate(key, enemy.transform);
                    spawnedKey = true;
                }
                //spawn random enemies
                else if (!locked && Random.Range(0, (12 - y)) < 2)
                {

                    // Only cells with no folder or key reach this; Random.Range(0, 12 - y) < 2
                    // gives 2 in 10 on the top row, 2 in 11 in the middle and 2 in 12 on the
                    // bottom.
                    switch (Random.Range(1, 4))
                    {
                        case 1:
                            Instantiate(exe, pos, Quaternion.identity);
                            break;
                        case 2:
                            Instantiate(pic, pos, Quaternion.identity);
                            break;
                        default:
                            Instantiate(aud, pos, Quaternion.identity);
                            break;
                    }
                }
            }
        }


    }

    public void save_dir()
    {
        if (dir_exists(getDir()))
        {
            directories[getDir()].save();
        }
        else
        {
            DirectoryClass new_dir = new DirectoryClass(getDir());
            directories.Add(getDir(), new_dir);
            directories[getDir()].save();
        }
    }

    public void load_dir(string dirName)
    {
        // Computed before setDir, while getDir still names the room being left.
        bool goingDown = getDepth(getDir()) > getDepth(dirName);
        save_dir();
        if (!dir_exists(dirName))
        {
            gen_dir(dirName);
        }
        else
        {
            directories[dirName].load();
        }

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (goingDown)
        {
            // The player lands on the spot stored in the left room's entry.
            player.transform.position = directories[getDir()].loc;
        }
        else
        {
            player.transform.position = new Vector3(-7, 2, 0);
        }
        // The path is updated last because the depth test and placement above read the old path.
        setDir(dirName);
    }




}
