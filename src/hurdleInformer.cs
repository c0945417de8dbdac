using UnityEngine;

public class hurdleInformer : MonoBehaviour
{
    public GameObject hurdleInformerButton;
    public GameObject player;
    public bool isGamePaused;
    // Start is called before the first frame update
    void Start()
    {
        hurdleInformerButton.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            Debug.Log("Player entered hurdle informer");
            hurdleInformerButton.SetActive(true);
            // Until RemoveInformerButton clears the flag, Update sets timeScale to 0 every frame.
            isGamePaused = true;
        }
    }

    /// <summary>
    /// Destroys the button for good and turns the player object back on.
    /// </summary>
    public void RemoveInformerButton()
    {
        Destroy(hurdleInformerButton);
        player.SetActive(true);
        isGamePaused = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(isGamePaused == true)
        {
            Time.timeScale = 0f;
            Debug.Log("Hey Background is Paused");
        }
    }

}
