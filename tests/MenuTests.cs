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
        Assert.Equal("root/users/kilroy/documents/hw", NavigatorScript.getDir());

        Play.Begin(1);
        Play.Do("button Quit");
        Assert.True(Game.Over);
    }
}
