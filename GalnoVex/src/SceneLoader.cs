using System;
using System.Collections;
using System.Collections.Generic;
using GalnoVex;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game's scenes by SceneName. A scene loaded additively (a screen over another) becomes
/// the active scene, and UnloadCurrentScene closes it and makes the one below active again.
/// </summary>
public class SceneLoader : MonoBehaviour
{
    public static SceneLoader Instance { get; private set; }

    /// <summary>
    /// Told the name of every scene a load starts for.
    /// </summary>
    public static Action<string> OnLoadScene = name => { };

    private readonly List<string> OpenScenes = new List<string>();

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        OpenScenes.Add(SceneManager.GetActiveScene().name);
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Starts loading the scene; callback gets its name once it is loaded (and, if additive,
    /// made active).
    /// </summary>
    public void LoadScene(SceneName sceneName, LoadSceneMode loadSceneMode = LoadSceneMode.Single, Action<SceneName> callback = null)
    {
        OnLoadScene(sceneName.ToString());
        StartCoroutine(LoadSceneCo(sceneName, loadSceneMode, callback));
    }

    private IEnumerator LoadSceneCo(SceneName sceneName, LoadSceneMode loadSceneMode, Action<SceneName> callback)
    {
        yield return SceneManager.LoadSceneAsync(sceneName.ToString(), loadSceneMode);

        if (loadSceneMode == LoadSceneMode.Single)
        {
            OpenScenes.Clear();
        }
        else
        {
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName.ToString()));
        }

        OpenScenes.Add(sceneName.ToString());
        if (callback != null)
        {
            callback(sceneName);
        }
    }

    /// <summary>
    /// Unloads the scene opened last over another and makes the one below it active.
    /// </summary>
    public void UnloadCurrentScene()
    {
        if (OpenScenes.Count < 2)
        {
            Debug.LogWarning("No scene is open over another, nothing to unload");
            return;
        }

        string current = OpenScenes[OpenScenes.Count - 1];
        OpenScenes.RemoveAt(OpenScenes.Count - 1);
        SceneManager.UnloadSceneAsync(current);
        SceneManager.SetActiveScene(SceneManager.GetSceneByName(OpenScenes[OpenScenes.Count - 1]));
    }
}
