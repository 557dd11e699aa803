/*
 * Checks moving between rooms named by directory paths: each test starts the level and walks into
 * folders with Play.Enter, then reads the loaded directory, the folders and enemies present, lock
 * and key sprites and PlayerMovement's key fields. Room snapshots show that a room left and
 * entered again comes back as it was. Locking and keys are traced across several moves, and some
 * tests call load_dir directly to check where the key is needed.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests
{
    const string Start = "root/users/kilroy/documents/hw";

    /// <summary>
    /// The folder paths followed by "name health" for each enemy, so a room can be compared before
    /// and after a visit.
    /// </summary>
    static string[] Room() => Object.FindObjectsOfType<FolderClass>().Select(f => f.dir)
        .Concat(GameObject.FindGameObjectsWithTag("Enemy").Select(e => $"{e.name} {e.GetComponent<Enemy>().health}")).ToArray();

    [Fact]
    public void FoldersLeadDownAndUpAndSavedRoomsComeBackAsLeft()
    {
        Play.Level();
        Assert.Equal(Start, GameObject.Find("DirName").transform.GetChild(0).GetComponent<TextMeshProUGUI>().text);
        // A health no new room would give, so seeing it again shows the room was kept rather than
        // rebuilt.
        GameObject.FindWithTag("Enemy").GetComponent<Enemy>().health = 2;
        string[] before = Room();
        FolderClass child = Play.Folder(f => f.dir.StartsWith(Start + "/"));
        Assert.DoesNotContain(before, d => d.EndsWith("placeholder"));

        Play.Enter(child);
        Assert.Equal(child.dir, GameObject.Find("DirName").transform.GetChild(0).GetComponent<TextMeshProUGUI>().text);
        // The child room's only folder is the way back up.
        Assert.Equal(Start, Object.FindObjectsOfType<FolderClass>().Single().dir);

        Play.Enter(Play.Folder(f => f.dir == Start));
        Assert.Equal(Start, NavigatorScript.getDir());
        Assert.Equal(before, Room());
        // Coming back places the player on the folder it left by.
        Assert.Equal(child.transform.position, Play.Player.transform.position);

        Play.Enter(Play.Folder(f => f.dir == "root/users/kilroy/documents"));
        Assert.Equal("root/users/kilroy/documents", NavigatorScript.getDir());
        Assert.Contains(Room(), d => d == Start);
        Assert.Contains(Room(), d => d.StartsWith("root/users/kilroy/documents/") && d != Start && !d.EndsWith("placeholder"));
    }

    [Fact]
    public void GoingUpLocksTheWayUpUntilTheKeyFromTwoLevelsDownComesBack()
    {
        Play.Level();
        Play.Enter(Play.Folder(f => f.dir == "root/users/kilroy/documents"));
        FolderClass up = Play.Folder(f => f.dir == "root/users/kilroy");
        Assert.True(up.locked);
        Assert.True(up.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled);
        // Entering documents locks the way up to kilroy and sets needKey to 6: documents has 4
        // path parts, plus two levels.
        Assert.Equal(6, Play.Player.GetComponent<PlayerMovement>().needKey);

        Play.Enter(Play.Folder(f => f.dir.StartsWith("root/users/kilroy/documents/") && f.dir != Start));
        // Five slashes means six path parts, the depth that needKey names.
        Play.Enter(Play.Folder(f => f.dir.Count(c => c == '/') == 5));
        Enemy carrier = Object.FindObjectsOfType<Enemy>().Single(e => e.transform.childCount > 0 && e.transform.GetChild(0).GetComponent<KeyControl>());
        carrier.health = 0;
        Play.Do("wait 0.04");
        KeyControl key = Object.FindObjectsOfType<KeyControl>().Single();
        Play.Player.transform.position = key.transform.position;
        Play.Do("wait 0.04");
        Assert.True(Play.Player.GetComponent<PlayerMovement>().hasKey);

        // Enters the folder whose path is the parent of the current one; the key is kept after one
        // step up and used up on reaching documents, which unlocks kilroy.
        Play.Enter(Play.Folder(f => NavigatorScript.getDir().StartsWith(f.dir + "/")));
        Assert.True(Play.Player.GetComponent<PlayerMovement>().hasKey);
        Play.Enter(Play.Folder(f => NavigatorScript.getDir().StartsWith(f.dir + "/")));
        Assert.False(up.locked);
        Assert.False(Play.Player.GetComponent<PlayerMovement>().hasKey);
        Play.Enter(up);
        Assert.Equal("root/users/kilroy", NavigatorScript.getDir());
    }

    [Fact]
    public void TheBossFolderTakesTwoKeysThenLeadsToTheBoss()
    {
        Play.Level();
        Play.Navigator.load_dir("root");
        Play.Do("wait 0.04");
        BossFolder boss = Object.FindObjectsOfType<BossFolder>().Single();
        PlayerMovement player = Play.Player.GetComponent<PlayerMovement>();
        // Each round enters the boss folder without leaving root, then goes down one level and
        // back with a key, which uses the key; the first key shows child 2's sprite, the second
        // the boss folder's own.
        for (int key = 1; key <= 2; key++)
        {
            Play.Enter(boss);
            Assert.Equal("root", NavigatorScript.getDir());
            player.hasKey = true;
            Play.Enter(Play.Folder(f => f.dir.StartsWith("root/") && f.dir.Count(c => c == '/') == 1));
            Play.Enter(Play.Folder(f => f.dir == "root"));
            Assert.False(player.hasKey);
            Assert.False(boss.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(key == 1, boss.transform.GetChild(2).GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(key == 2, boss.GetComponent<SpriteRenderer>().enabled);
        }
        Assert.Equal(3, player.needKey);
        Play.Enter(boss);
        Assert.Equal("root.documents", SceneManager.current);
    }

    [Fact]
    public void TheKeyIsNeededTwoLevelsBelowWhereTheWayUpLocksAtMostAtMaxDepth()
    {
        Play.Level();
        PlayerMovement player = Play.Player.GetComponent<PlayerMovement>();
        Play.Enter(Play.Folder(f => f.dir.StartsWith(Start + "/")));
        Play.Navigator.load_dir("root/users/kilroy/documents/other");
        Assert.Equal(NavigatorScript.MAX_DEPTH, player.needKey);
        Play.Navigator.load_dir("root/users/kilroy");
        Assert.Equal(NavigatorScript.MAX_DEPTH, player.needKey);
        player.needKey = 0;
        Play.Navigator.load_dir("root/users");
        // Once reset, loading root/users, which has 2 path parts, sets needKey to 2 + 2 = 4; from
        // documents it stayed at MAX_DEPTH.
        Assert.Equal(4, player.needKey);
        // With this seed the key's cell in the bottom row holds a folder.
        Play.Do("seed 1");
        Play.Navigator.load_dir("root/users/a/b");
        Play.Do("wait 0.04");
        Assert.Single(Object.FindObjectsOfType<KeyControl>());
    }

    [Fact]
    public void EOnAFileLoadsTheSceneOfItsPath()
    {
        Play.Level();
        // With no health the game-over screen shows a "restart" file; stepping onto it and
        // pressing E loads the level.
        PlayerStats.health = 0;
        Play.Do("wait 0.04");
        Assert.Equal("restart", GameObject.Find("File").transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text);
        Play.Do("move 0 -1 0.4", "key E");
        Assert.Equal(Scenes.Level, SceneManager.current);
    }
}
