/*
 * Checks combat and the player's powers in the level and the boss scene, driving input and time
 * through Play commands and then reading positions, health, colours, sprites and the static
 * PlayerStats values. FightTests covers movement, the melee hit and its cooldown, enemy behaviour
 * and contact damage; PowerTests covers stat limits and bars, the Space, Q, F and Z powers, the
 * ally and game over. Most tests clear the level's enemies first and spawn prefabs at offsets from
 * the player, so distances are known.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests
{
    [Fact]
    public void AxesMoveThePlayerAtSpeedFiveWithDiagonalsNormalized()
    {
        Play.Level();
        Vector3 start = Play.Player.transform.position;
        // Speed 5 on a normalized diagonal gives 5 / √2 ≈ 3.54 per axis after one second, checked
        // to one decimal.
        Play.Do("move 1 1 1");
        Vector3 moved = Play.Player.transform.position - start;
        Assert.Equal(3.54f, moved.x, 1);
        Assert.Equal(3.54f, moved.y, 1);
    }

    [Fact]
    public void LeftClickHitsWhatTheHitboxOverlapsOnTheMouseSide()
    {
        Play.Level();
        Play.ClearEnemies();
        GameObject png = Play.Spawn(Play.Navigator.pic, 1.5f);
        GameObject note = Play.Spawn(Play.Navigator.aud.GetComponent<Mp3Controller>().MusicNote, 1.2f);
        // Gives the note a small velocity.
        note.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0.01f);
        GameObject behind = Play.Spawn(Play.Navigator.pic, -1.5f);
        Play.Do("wait 0.02", "mouse 1900 540", "click");

        Enemy enemy = png.GetComponent<Enemy>();
        // One hit takes the PNG from 3 to 2, stuns it and tints it red; the note in the hitbox is
        // destroyed while the PNG behind the player keeps 3.
        Assert.Equal(2, enemy.health);
        Assert.True(enemy.isStunned);
        Assert.Equal(Color.red, png.GetComponent<SpriteRenderer>().color);
        Assert.Equal("swipe1", GameObject.Find("Attack").GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(note);
        Assert.Equal(3, behind.GetComponent<Enemy>().health);
        float x = png.transform.position.x;
        Play.Do("wait 0.3");
        // Within 0.3 s the hit PNG is pushed over 0.2 units away from the player, its tint clears
        // and the cursor sprite returns.
        Assert.True(png.transform.position.x > x + 0.2f);
        Assert.Equal(Color.white, png.GetComponent<SpriteRenderer>().color);
        Assert.Equal("cursor", GameObject.Find("Attack").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void MeleeCooldownStartsOnlyWhenSomethingIsHit()
    {
        Play.Level();
        Play.ClearEnemies();
        Play.Do("mouse 1900 540", "click");
        GameObject png = Play.Spawn(Play.Navigator.pic, 1.5f);
        // The first click here lands; the one 0.1 s later is refused by the cooldown, so health is
        // 2, not 1.
        Play.Do("wait 0.02", "click", "wait 0.1", "click");
        Assert.Equal(2, png.GetComponent<Enemy>().health);
        Play.Do("wait 0.4");
        // Knockback moved it, so it is put back in reach; 0.5 s after the hit a click lands again.
        png.transform.position = Play.Player.transform.position + new Vector3(1.5f, 0);
        Play.Do("click");
        Assert.Equal(1, png.GetComponent<Enemy>().health);
    }

    [Fact]
    public void ExeDashesAndPngChasesToOneUnitAndContactHurts()
    {
        Play.Level();
        Play.ClearEnemies();
        GameObject exe = Play.Spawn(Play.Navigator.exe, 6);
        GameObject png = Play.Spawn(Play.Navigator.pic, 0, 4);
        Play.Do("wait 2.5");
        Assert.True(exe.transform.position.x < Play.Player.transform.position.x + 4);
        // The PNG stops at about one unit from the player instead of on top of it.
        Assert.InRange(Vector2.Distance(png.transform.position, Play.Player.transform.position), 0.9f, 1.05f);
        // Contact damage comes in tens, so health stays a multiple of 10.
        Assert.Equal(0, PlayerStats.health % 10);
        Assert.True(PlayerStats.health < 100);
    }

    [Fact]
    public void Mp3ShootsWobblingNotesThatHurtOrVanishOffScreen()
    {
        Play.Level();
        Play.ClearEnemies();
        Play.Spawn(Play.Navigator.aud, 4);
        Play.Do("wait 1.1");
        Rigidbody2D note = GameObject.FindWithTag("MusicNote").GetComponent<Rigidbody2D>();
        Vector2 first = note.velocity;
        Play.Do("wait 0.3");
        // Over 0.3 s the note's vertical speed changes: the wobble.
        Assert.NotEqual(first.y, note.velocity.y, 1);
        Play.Do("wait 0.9");
        Assert.False(note);
        // A note that reaches the player costs 10 and is destroyed.
        Assert.Equal(90, PlayerStats.health);

        Play.Player.transform.position = new Vector3(0, -4.5f);
        Play.Do("wait 1.5");
        note = GameObject.FindWithTag("MusicNote").GetComponent<Rigidbody2D>();
        // The player steps out of the note's path, so it leaves the screen and is destroyed
        // without doing damage.
        Play.Player.transform.position = new Vector3(6, 4);
        Play.Do("wait 1.2");
        Assert.False(note);
        Assert.Equal(90, PlayerStats.health);
    }

    [Fact]
    public void ContactHurtsByKindWithOneSecondOfInvincibility()
    {
        Play.Scene("root.documents");
        BossController boss = Object.FindObjectsOfType<BossController>()[0];
        GameObject dvd = Play.Spawn(boss.dvdLogo, 0);
        // Disabling its controller keeps the logo on the player.
        dvd.GetComponent<DvdController>().enabled = false;
        Play.Do("wait 0.04");
        // The DVD logo costs 15; the next 15 only lands after a full second, at 1.04 s: 100, 85,
        // 85, 70.
        Assert.Equal(85, PlayerStats.health);
        Play.Do("wait 0.9");
        Assert.Equal(85, PlayerStats.health);
        Play.Do("wait 0.1");
        Assert.Equal(70, PlayerStats.health);
        Object.Destroy(dvd);
        Play.Do("wait 1");
        Play.Spawn(boss.firewall.GetComponent<FirewallController>().fire, 0);
        Play.Do("wait 0.04");
        // Fire costs 20: 70 to 50.
        Assert.Equal(50, PlayerStats.health);
    }
}

public class PowerTests
{
    [Fact]
    public void ADeadEnemyRaisesItsStatDropsItsKeyAndTheBarsShowIt()
    {
        Play.Level();
        Play.ClearEnemies();
        GameObject png = Play.Spawn(Play.Navigator.pic, 1.5f);
        Object.Instantiate(Play.Navigator.key, png.transform);
        Play.Do("wait 0.02");
        // This PNG, carrying a key, has 5 health where the fight tests' PNGs have 3.
        Assert.Equal(5, png.GetComponent<Enemy>().health);
        png.GetComponent<Enemy>().health = 1;
        Play.Do("mouse 1900 540", "click", "wait 0.04");
        Assert.False(png);
        Assert.Equal(1, PlayerStats.png);
        KeyControl key = Object.FindObjectsOfType<KeyControl>().Single();
        Assert.True(key.isDropped && key.GetComponent<SpriteRenderer>().enabled);
        // One PNG point of a maximum of 8 fills the bar to 12.5.
        Assert.Equal(12.5f, GameObject.Find("PngBar").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal(PlayerStats.health, GameObject.Find("HealthBar").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.False(GameObject.Find("ExeBar").transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled);
    }

    [Fact]
    public void StatsStayWithinTheirBounds()
    {
        Play.Level();
        PlayerStats stats = Play.Player.GetComponent<PlayerStats>();
        // Stats cap at 8 and HP at 100, decreases floor at 0 (8 - 3 = 5), and an unknown stat, or
        // decreasing HP, returns -1 without changing health.
        Assert.Equal(8, stats.IncreaseStat("EXE", 9));
        Assert.Equal(8, stats.IncreaseStat("PNG", 9));
        Assert.Equal(8, stats.IncreaseStat("MP3", 9));
        Assert.Equal(100, stats.IncreaseStat("HP", 5));
        Assert.Equal(5, stats.DecreaseStat("EXE", 3));
        Assert.Equal(0, stats.DecreaseStat("PNG", 9));
        Assert.Equal(0, stats.DecreaseStat("MP3", 9));
        Assert.Equal(-1, stats.IncreaseStat("ZIP", 1));
        Assert.Equal(-1, stats.DecreaseStat("HP", 1));
        Assert.Equal(100, PlayerStats.health);
    }

    [Fact]
    public void SpaceDashesQSingsAndFSummons()
    {
        Play.Level();
        Play.ClearEnemies();
        PlayerStats.exe = PlayerStats.mp3 = PlayerStats.png = 3;
        GameObject png = Play.Spawn(Play.Navigator.pic, 3);
        Play.Do("move 1 0 0.1", "key Space", "wait 0.1");
        Assert.True(Play.Player.GetComponent<PlayerStats>().isInvincible);
        Play.Do("wait 0.5");
        // The player starts at -6.5, so this shows a dash of more than 3 units.
        Assert.True(Play.Player.transform.position.x > -7 + 0.5f + 3);
        Assert.Equal(2, png.GetComponent<Enemy>().health);
        // The dash passed through the PNG for one damage and spent all 3 EXE.
        Assert.Equal(0, PlayerStats.exe);

        png.transform.position = new Vector3(6, 4);
        PlayerStats.health = 50;
        Play.Do("key Q");
        // Q heals 20, stuns even the distant PNG and adds a "Note" child that is gone within 0.2
        // s.
        Assert.Equal(70, PlayerStats.health);
        Assert.True(png.GetComponent<Enemy>().isStunned);
        Assert.Equal("Note", Play.Player.transform.GetChild(1).name);
        Play.Do("wait 0.2");
        Assert.Equal(1, Play.Player.transform.childCount);

        Play.Do("key F");
        Assert.Equal("Summon", GameObject.Find("PngAlly").tag);
        // Q spent the 3 MP3 and F the 3 PNG.
        Assert.Equal(0, PlayerStats.mp3 + PlayerStats.png);
    }

    [Fact]
    public void SpecialsAreRefusedBelowThreeEnergy()
    {
        Play.Level();
        PlayerStats.exe = PlayerStats.mp3 = PlayerStats.png = 2;
        PlayerStats.health = 50;
        Play.Do("move 1 0 0.1", "key Space", "key Q", "key F", "wait 0.1");
        // With 2 of each, the player is still near the start x of -6.5, so no dash happened; no
        // heal or ally appears and no energy is spent.
        Assert.Equal(-7 + 0.5f, Play.Player.transform.position.x, 1);
        Assert.Equal(50, PlayerStats.health);
        Assert.Null(GameObject.Find("PngAlly"));
        Assert.Equal(6, PlayerStats.exe + PlayerStats.mp3 + PlayerStats.png);
    }

    [Fact]
    public void TheAllyHuntsMp3ThenPngThenExeForFiveHits()
    {
        Play.Level();
        Play.ClearEnemies();
        GameObject exe = Play.Spawn(Play.Navigator.exe, 2, 3);
        GameObject png = Play.Spawn(Play.Navigator.pic, 2, -3);
        GameObject mp3 = Play.Spawn(Play.Navigator.aud, 6);
        PlayerStats.png = 3;
        Play.Do("key F", "wait 0.1");
        Rigidbody2D ally = GameObject.Find("PngAlly").GetComponent<Rigidbody2D>();
        // The ally goes first for the MP3 six units to the right.
        Assert.True(ally.velocity.x > 4.9f);
        Object.Destroy(mp3);
        Play.Do("wait 0.04");
        // With the MP3 gone it turns down toward the PNG, then up toward the EXE.
        Assert.True(ally.velocity.y < 0);
        Object.Destroy(png);
        Play.Do("wait 0.04");
        Assert.True(ally.velocity.y > 0);
        exe.GetComponent<ExeController>().enabled = false;
        Play.Do("wait 12");
        Assert.False(ally);
        // The disabled EXE stays still; after five hits its health is -2 and the ally is gone.
        Assert.Equal(-2, exe.GetComponent<Enemy>().health);
    }

    [Fact]
    public void ZDropsABombWhileThePlayerHasBombs()
    {
        Play.Level();
        Play.Do("key Z");
        // The bomb appears at the player's position.
        Assert.Equal(Play.Player.transform.position, GameObject.Find("ZipBomb").transform.position);
        Play.Player.GetComponent<PlayerStats>().bombs = 0;
        Play.Do("move 1 0 0.2", "key Z");
        // With no bombs left the second Z drops nothing, so one bomb remains.
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "ZipBomb");
    }

    [Fact]
    public void NoHealthResetsTheStatsAndLoadsGameOver()
    {
        Play.Level();
        PlayerStats.exe = PlayerStats.png = PlayerStats.mp3 = 4;
        PlayerStats.health = 0;
        Play.Do("wait 0.02");
        Assert.Equal("GameOver", UnityEngine.SceneManagement.SceneManager.current);
        // One frame with no health loads GameOver and zeroes the three stats; health is back to
        // 100 a frame later.
        Assert.Equal(0, PlayerStats.exe + PlayerStats.png + PlayerStats.mp3);
        Play.Do("wait 0.02");
        Assert.Equal(100, PlayerStats.health);
    }
}
