using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelFader : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Sets timeScale to 1 every frame while active. MoveTo resets it because timeScale carries
        // over into the loaded scene.
        Time.timeScale = 1f;
    }
    public void MoveTo(string levelToLoad)
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(levelToLoad);
    }
}
