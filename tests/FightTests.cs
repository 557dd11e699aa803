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
        note.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0.01f);
        GameObject behind = Play.Spawn(Play.Navigator.pic, -1.5f);
        Play.Do("wait 0.02", "mouse 1900 540", "click");

        Enemy enemy = png.GetComponent<Enemy>();
        Assert.Equal(2, enemy.health);
        Assert.True(enemy.isStunned);
        Assert.Equal(Color.red, png.GetComponent<SpriteRenderer>().color);
        Assert.Equal("swipe1", GameObject.Find("Attack").GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(note);
        Assert.Equal(3, behind.GetComponent<Enemy>().health);
        float x = png.transform.position.x;
        Play.Do("wait 0.3");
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
        Play.Do("wait 0.02", "click", "wait 0.1", "click");
        Assert.Equal(2, png.GetComponent<Enemy>().health);
        Play.Do("wait 0.4");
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
        Assert.InRange(Vector2.Distance(png.transform.position, Play.Player.transform.position), 0.9f, 1.05f);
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
        Assert.NotEqual(first.y, note.velocity.y, 1);
        Play.Do("wait 0.9");
        Assert.False(note);
        Assert.Equal(90, PlayerStats.health);

        Play.Player.transform.position = new Vector3(0, -4.5f);
        Play.Do("wait 1.5");
        note = GameObject.FindWithTag("MusicNote").GetComponent<Rigidbody2D>();
        Play.Player.transform.position = new Vector3(6, 4);
        Play.Do("wait 1.2");
        Assert.False(note);
        Assert.Equal(90, PlayerStats.health);
    }

    [Fact]
    public void ContactHurtsByKindWithOneSecondOfInvincibility()
    {
        Play.Begin();
        Play.Do("button Start", "wait 0.04");
        UnityEngine.SceneManagement.SceneManager.LoadScene("root.documents");
        Play.Do("wait 0.04");
        BossController boss = Object.FindObjectsOfType<BossController>()[0];
        GameObject dvd = Play.Spawn(boss.dvdLogo, 0);
        dvd.GetComponent<DvdController>().enabled = false;
        Play.Do("wait 0.04");
        Assert.Equal(85, PlayerStats.health);
        Play.Do("wait 0.9");
        Assert.Equal(85, PlayerStats.health);
        Play.Do("wait 0.1");
        Assert.Equal(70, PlayerStats.health);
        Object.Destroy(dvd);
        Play.Do("wait 1");
        Play.Spawn(boss.firewall.GetComponent<FirewallController>().fire, 0);
        Play.Do("wait 0.04");
        Assert.Equal(50, PlayerStats.health);
    }
}
