using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Drives the start of play/ with its own commands.</summary>
static class Play
{
    public static void Begin(int seed = 1)
    {
        Game.Begin();
        Do($"seed {seed}");
    }

    /// <summary>The level after its first frames, with the stats of a new game.</summary>
    public static void Level(int seed = 1)
    {
        Begin(seed);
        PlayerStats.exe = PlayerStats.png = PlayerStats.mp3 = 0;
        Do("button Start", "wait 0.04");
    }

    /// <summary>A scene of the table, as a load would leave it after its first frames.</summary>
    public static void Scene(string name)
    {
        Level();
        Engine.Load(name);
        Do("wait 0.04");
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Game.Run(line, TextWriter.Null);
    }

    public static GameObject Player => GameObject.Find("Player");
    public static NavigatorScript Navigator => Object.FindObjectsOfType<NavigatorScript>()[0];

    /// <summary>Stands on the folder or file and presses E.</summary>
    public static void Enter(Component target)
    {
        Player.transform.position = target.transform.position;
        Do("key E", "wait 0.04");
    }

    public static FolderClass Folder(System.Func<FolderClass, bool> which) => Object.FindObjectsOfType<FolderClass>().First(which);

    public static void ClearEnemies()
    {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(enemy);
        Do("wait 0.04");
    }

    /// <summary>A copy of the prefab at an offset from the player.</summary>
    public static GameObject Spawn(GameObject prefab, float dx, float dy = 0) =>
        Object.Instantiate(prefab, Player.transform.position + new Vector3(dx, dy), Quaternion.identity);
}
