/*
 * Checks the main menu, pause menu and music through Play commands: the buttons load scenes or end
 * the game, the volume slider carries across scenes, Escape stops time and the music clip follows
 * whether enemies are present.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void StartLoadsTheLevelAndQuitEnds()
    {
        Play.Begin(1);
        Play.Do("button Start");
        Assert.Equal(Scenes.Level, SceneManager.current);
        Play.Do("wait 0.1");
        // After Start the player begins in the start directory.
        Assert.Equal("root/users/kilroy/documents/hw", NavigatorScript.getDir());

        Play.Begin(1);
        Play.Do("button Quit");
        Assert.True(Game.Over);
    }

    /// <summary>
    /// Looked up again on each read, so it finds the music object after scene loads.
    /// </summary>
    static float Music => GameObject.Find("Music").GetComponent<AudioSource>().volume;

    [Fact]
    public void TheSliderSetsTheMusicVolumeAndKeepsIt()
    {
        Play.Begin();
        Play.Do("wait 0.04");
        Assert.Equal(1, Music);
        Play.Do("slider 0.3", "wait 0.04");
        Assert.Equal(0.3f, Music);
        Play.Do("button Start", "key Escape", "wait 0.04");
        // The chosen volume holds after loading the level and opening the pause menu, and after
        // going back to the menu.
        Assert.Equal(0.3f, Music);
        Play.Do("slider 0.6", "wait 0.04");
        Assert.Equal(0.6f, Music);
        Play.Do("button Menu", "wait 0.04");
        Assert.Equal(0.6f, Music);
    }

    [Fact]
    public void EscapePausesAndResumesAndMenuReturnsWithTimeRunning()
    {
        Play.Level();
        GameObject enemy = GameObject.FindWithTag("Enemy");
        Play.Do("key Escape");
        Vector3 at = enemy.transform.position;
        float time = Time.time;
        Play.Do("wait 1");
        Assert.True(GameObject.Find("PauseMenu").activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Paused, one second of waiting moves neither Time.time nor the enemy.
        Assert.Equal(time, Time.time);
        Assert.Equal(at, enemy.transform.position);
        Play.Do("key Escape");
        Assert.Null(GameObject.Find("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
        Play.Do("button Resume", "key Escape", "button Menu");
        Assert.Equal("MainMenu", SceneManager.current);
        // Menu from the pause menu restores time as well as loading MainMenu.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheMusicIsBattleWhileAnEnemyIsPresent()
    {
        Play.Level();
        AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
        Assert.Equal("battle", music.clip.name);
        Play.ClearEnemies();
        // With no enemies left the clip switches to "corrupt" and keeps playing; a new enemy
        // brings "battle" back.
        Assert.Equal("corrupt", music.clip.name);
        Assert.True(music.isPlaying);
        Play.Spawn(Play.Navigator.exe, 5);
        Play.Do("wait 0.02");
        Assert.Equal("battle", music.clip.name);
    }
}
