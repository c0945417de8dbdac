/*
 * Counts screenTime down each frame and loads OtherSceneName once it reaches zero. Before loading,
 * it saves "levelReached" as 1 if that key has never been set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SplashScreenChanger : MonoBehaviour {
    public string OtherSceneName;
    public int levelsToUnlock;
    public float screenTime = 5;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        screenTime -= Time.deltaTime;
        Debug.Log(screenTime);
        if (screenTime <= 0)
        {
            // An existing value is kept, so progress saved in earlier runs survives.
            if (PlayerPrefs.HasKey("levelReached"))
            {
                SceneManager.LoadScene(OtherSceneName);
            }
            else
            {
                PlayerPrefs.SetInt("levelReached", 1);
                SceneManager.LoadScene(OtherSceneName);
            }
        }

    }
}
