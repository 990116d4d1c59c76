/*
 * Switches scenes and persists across loads. Load plays the membrana 'enter' animation, waits one
 * second and loads the scene. The sceneLoaded callback then sets currentScene, plays 'exit' unless
 * the scene is Loading, and clears the loading flag. That flag stops Load from starting a second
 * change while one is in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneControl : MonoBehaviour
{
    public static SceneControl instance;

    public Animator membrana;

    bool loading;

    public delegate void LoadingAction();
    public static LoadingAction OnGameSceneLoaded;

    public int currentScene;
    
   

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // Here the newcomer is destroyed, so the first SceneControl and its membrana reference
            // stay in charge.
            Destroy(gameObject);
        }

        DontDestroyOnLoad(this);
    }

    public void Load(string newScene)
    {
        if (!loading)
        {
            if (SceneManager.GetActiveScene().name != newScene)
            {
                loading = true;
                StartCoroutine("ChangeScene", newScene);
            }
        }
    }

    public void Reload()
    {
        // Skips both checks in Load, so it restarts the current scene even while a load is under
        // way.
        loading = true;
        StartCoroutine("ChangeScene", SceneManager.GetActiveScene().name);
    }

    IEnumerator ChangeScene(string newScene)
    {
        membrana.SetTrigger("enter");
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(newScene);
    }


    void OnEnable()
    {
        //Subscribe to the scene loaded event
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }
    void OnDisable()
    {
        //Un-Subscribe to the scene loaded event
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    public void Activatemembrana()
    {
        membrana.SetTrigger("exit");
    }

    private int loadedPerc;

    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        // currentScene is 1 only for the scene named Game; every other scene counts as 0.
        if (scene.name == "Game")
        {
            currentScene = 1;
        }
        else
        {
            currentScene = 0;
        }

        if (scene.name != "Loading")
            membrana.SetTrigger("exit");

        SceneManager.SetActiveScene(scene);
        loading = false;
    }

}
