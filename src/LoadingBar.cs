using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Holds loading-screen references; every method body is empty, so nothing here loads a scene yet.
/// </summary>
public class LoadingBar : MonoBehaviour
{
    private AsyncOperation ao;
    public GameObject loadingScreenBg;
    public Slider progressBar;
    public Text LoadingText;


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void LoadLevelO1()
    {
    }
}
