using System.IO;
using UnityEngine;

/// <summary>Drives the start of play/ with its own commands.</summary>
static class Play
{
    public static void Begin(int seed)
    {
        Game.Begin();
        Do($"seed {seed}");
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Game.Run(line, TextWriter.Null);
    }

    public static GameObject Player => GameObject.Find("Player");
}
