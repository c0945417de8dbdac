/*
 * Shows a loading screen and loads a scene asynchronously, updating a slider and a percentage
 * label each frame until the load finishes. Start picks one hint index once, and the loading
 * coroutine keeps that hint in RandomHints active during the load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class BgLevelLoader : MonoBehaviour
{
    public GameObject loadingScreen;
    public Slider LoadingBar;
    public Text percentage;


    public GameObject[] RandomHints;
    private float randomValue;
    private int RandomNum;

    private void Start()
    {
        randomValue = UnityEngine.Random.Range(0f, 5f);
        // Rounding a float in 0 to 5 gives an index from 0 to 5, so RandomHints needs six entries;
        // for example, 4.6 rounds to 5.
        RandomNum = Mathf.RoundToInt(randomValue);
        Debug.Log("Random Int is : " + RandomNum);
    }

    public void LoadScene(string SceneName)
    {
        loadingScreen.SetActive(true);
        StartCoroutine(LoadLevelInBg(SceneName));
    }

    IEnumerator LoadLevelInBg(string SceneName)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneName);
        Debug.Log(operation.progress);
        while (!operation.isDone)
        {
            RandomHints[RandomNum].SetActive(true);
            Debug.Log(operation.progress);
            // Async loading reports progress up to 0.9 before the scene activates, so dividing by
            // 0.9 fills the bar; for example, 0.45 gives 0.5, shown as 50%.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            LoadingBar.value = progress;
            progress = progress * 100f;
            progress = Mathf.RoundToInt(progress);
            percentage.text = "Loading...." + progress + "%";
            yield return null;
        }
    }

}
