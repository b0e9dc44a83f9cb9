/*
 * Static helpers that load scenes through SceneManager by name, by level number, or by reloading
 * the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class LoadScene
{
    public static void Named(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    public static void LoadNextLevel(int id)
    {
        // Level scenes are named "Level" plus a number, so id 2 loads Level3.
        int sceneAdd = id + 1;
        SceneManager.LoadScene("Level" + sceneAdd);
    }
    /// <summary>
    /// 重新載入目前的場景
    /// </summary>
    public static void LoadCurrentScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
