/*
 * Checks the boss scene "root.documents" and its attacks: each test reloads the scene through
 * Play.Scene, runs time forward with "wait" commands, and inspects objects by name, tag or
 * component. The boss attack timer, the firewall's sides and fire trail, the DVD logo's waypoint
 * route and the summon folder's spawns are each tested on their own, some by calling the boss's
 * attack methods or copying its prefabs directly. The tests share static game state through Play,
 * so each one begins from a fresh scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BossTests
{
    /// <summary>
    /// Queried on every use, so after a scene reload it returns the new boss; indexing [0] throws
    /// if the scene has none.
    /// </summary>
    static BossController Boss => Object.FindObjectsOfType<BossController>()[0];

    [Fact]
    public void TheAntiVirusDashesAttacksEveryFiveSecondsAndFallsToTheMelee()
    {
        Play.Scene("root.documents");
        Vector3 start = Boss.transform.position;
        Play.Do("wait 3");
        // Three seconds in, exactly one attack object of the three kinds exists.
        Assert.Single(Engine.Active(), g => g.name is "Firewall" or "DVD" or "SummonFolder");
        Play.Do("wait 2.1");
        // At 5.1 seconds the boss has moved from its start.
        Assert.NotEqual(start, Boss.transform.position);

        // Puts the player 1.5 units left of the boss so a click toward the right side of the
        // screen hits it; with health 1, one hit ends the fight and loads "bluescreen".
        Play.Player.transform.position = Boss.transform.position - new Vector3(1.5f, 0);
        Boss.health = 1;
        Play.Do("mouse 1900 540", "click", "wait 0.02");
        Assert.Equal("bluescreen", SceneManager.current);
    }

    [Fact]
    public void FirewallsEnterFromEachSideMovingInwardAndLeaveFireEveryHalfUnit()
    {
        Play.Scene("root.documents");
        var seen = new HashSet<string>();
        for (int i = 0; i < 12; i++)
        {
            Boss.Invoke("MakeFirewall", 0);
            Play.Do("wait 0.02");
            GameObject wall = GameObject.Find("Firewall");
            Vector3 p = wall.transform.position;
            Vector2 v = wall.GetComponent<Rigidbody2D>().velocity;
            // Sorts a wall by where it appeared: x below -7 is left, above 7 right, otherwise y
            // above 2 is top and anything else bottom; a wall at (8, 0) counts as right and must
            // move at (-3, 0).
            string side = p.x < -7 ? "left" : p.x > 7 ? "right" : p.y > 2 ? "top" : "bottom";
            seen.Add(side);
            Assert.Equal(side switch { "left" => new Vector2(3, 0), "right" => new Vector2(-3, 0), "top" => new Vector2(0, -3), _ => new Vector2(0, 3) }, v);
            Object.Destroy(wall);
            Play.Do("wait 0.02");
        }
        // Twelve random spawns under the seed set by Play.Level must cover all four sides.
        Assert.Equal(4, seen.Count);

        foreach (GameObject fire in GameObject.FindGameObjectsWithTag("Fire")) Object.Destroy(fire);
        GameObject moving = Object.Instantiate(Boss.firewall, new Vector3(0, 0), Quaternion.identity);
        moving.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
        GameObject atEdge = Object.Instantiate(Boss.firewall, new Vector3(-8.5f, 0), Quaternion.identity);
        Play.Do("wait 2");
        // Fires left of x 0 belong to the wall at -8.5 and are dropped.
        float[] trail = GameObject.FindGameObjectsWithTag("Fire").Select(f => f.transform.position.x).Where(x => x >= 0).OrderBy(x => x).ToArray();
        Assert.Equal(0, trail[0]);
        Assert.True(trail.Last() > 5);
        // At 3 units per second a 0.02 s frame moves 0.06 units, so a fire can land up to one
        // frame past each half unit; hence gaps from 0.5 to 0.57.
        Assert.All(trail.Zip(trail.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 0.5f, 0.57f));
        Assert.True(atEdge);
        Play.Do("wait 1");
        // After 3 seconds the moving wall, near x 9, is gone while the still one at -8.5 stays.
        Assert.False(moving);
        Assert.True(atEdge);
    }

    [Fact]
    public void TheDvdLogoRunsItsFourWaypointsInOrder()
    {
        // The route depends on the side the logo starts on, which the seed picks, so both seeds
        // are run.
        foreach (int seed in new[] { 1, 2 })
        {
            Play.Scene("root.documents");
            Play.Do($"seed {seed}");
            GameObject dvd = Object.Instantiate(Boss.dvdLogo);
            Play.Do("wait 0.02");
            string[] path = dvd.transform.position.x > 0
                ? new[] { "bottomWaypoint", "leftWaypoint", "topWaypoint", "bottomRightWaypoint" }
                : new[] { "topWaypoint", "rightWaypoint", "bottomWaypoint", "topLeftWaypoint" };
            var reached = new List<string>();
            Color color = dvd.GetComponent<SpriteRenderer>().color;
            // Stops once the logo is destroyed or after 2000 frames, 40 seconds.
            for (int frame = 0; frame < 2000 && dvd; frame++)
            {
                Vector3 at = dvd.transform.position;
                Play.Do("wait 0.02");
                // && binds tighter than ||: a colour change, or the logo's destruction, counts as
                // reaching the waypoint nearest its position before that frame.
                if (dvd && !dvd.GetComponent<SpriteRenderer>().color.Equals(color) || !dvd)
                {
                    reached.Add(path.OrderBy(n => Vector2.Distance(GameObject.Find(n).transform.position, at)).First());
                    if (dvd) color = dvd.GetComponent<SpriteRenderer>().color;
                }
            }
            Assert.Equal(path, reached);
            Assert.Equal(Color.green, color);
        }
    }

    [Fact]
    public void TheSummonFolderSpawnsFiveEnemiesThenGoes()
    {
        Play.Scene("root.documents");
        GameObject folder = Object.Instantiate(Boss.summonFolder, new Vector3(5, 2), Quaternion.identity);
        Play.Do("wait 6.1");
        // 6.1 seconds gives five spawns; the folder is gone by 8.1 seconds.
        Assert.Equal(5, Object.FindObjectsOfType<Enemy>().Count(e => e is PngController || e is ExeController));
        Assert.True(folder);
        Play.Do("wait 2");
        Assert.False(folder);
    }
}
