// Shared set-up: a fresh engine and an empty save folder for each test, scenes built by the example's Scenes.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine state is static and shared, so every test resets the host, gets its own save folder and
/// runs alone.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// 60 frames a second: Frames(30) is half a second.
    /// </summary>
    protected const float Dt = 1f / 60f;
    /// <summary>
    /// A new Guid per test instance, so no test sees another's saves.
    /// </summary>
    protected readonly string saves = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saves);
        Host.Reset();
        SceneManager.sceneLoaded += Scenes.Build;
    }

    public void Dispose()
    {
        // Removing a handler that is not attached is a no-op, so tests that unhooked Scenes.Build
        // themselves are fine.
        SceneManager.sceneLoaded -= Scenes.Build;
        Host.Reset();
        if (Directory.Exists(saves))
        {
            Directory.Delete(saves, true);
        }
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(Dt);
        }
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    // The level of a stage as the character screen starts it, run until the player has spawned.
    protected static PlayerControl StartLevel(int stage, int character = 0, int skin = 0)
    {
        TempData.SetStageID(stage);
        TempData.SetCharacterID(character);
        TempData.SetSkinID(skin);
        TempData.LoadLevel();
        SceneManager.LoadScene("Level");
        // The player appears about a second after the load. After one frame it is still absent,
        // and after 1.05 s it is there.
        Host.Run(1.1f, Dt);
        return Find<PlayerControl>();
    }

    protected string SaveFile(string name)
    {
        // Throws if the game has not written the file yet.
        return File.ReadAllText(Path.Combine(saves, "SaveData", name));
    }
}
