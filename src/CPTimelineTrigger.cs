/*
 * Saves a checkpoint to PlayerPrefs when an object tagged Player enters this trigger, and shows
 * the angel object at the same moment. SaveCheckPoint stores this trigger's own position, so
 * LoadCheckpoint moves the player to the trigger. LoadCheckpoint also takes one retry from
 * PlayerMovement, sets time scale to 1 and resets movement speed.
 */
using UnityEngine;

public class CPTimelineTrigger : MonoBehaviour
{
    private Vector3 savedPos;

    /// <summary>
    /// Shared PlayerMovement whose fields this script reads and writes; inside OnTriggerEnter the
    /// parameter with the same name hides it.
    /// </summary>
    public PlayerMovement other; 

    public Transform Player;

    public GameObject retryBtn;

    public GameObject angelObject;
    public GameObject player;
    public GameObject deathScreen;

    // Start is called before the first frame update
    void Start()
    {
        // Stays hidden until a checkpoint is first entered.
        angelObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        //Check if The Player HAs Entered it
        if (other.CompareTag("Player"))
        {
            //This is loging it into the console at the bottom right
            Debug.Log("Player Entered The checkpoint area");
            angelObject.SetActive(true);
            SaveCheckPoint();
        }
    }

    public void LoadCheckpoint()
    {
        // Missing keys read as 0, so loading before any save moves the player to the origin.
        float xPos = PlayerPrefs.GetFloat("PlayerX");
        float YPos = PlayerPrefs.GetFloat("PlayerY");
        float zPos = PlayerPrefs.GetFloat("PlayerZ");


        savedPos = new Vector3(xPos, YPos, zPos);
        player.transform.position = savedPos;

        // The assignment decrements first and then stores the new value, so 3 retries become 2 in
        // both places.
        PlayerPrefs.SetInt("attempts", other.retryAttempt = other.retryAttempt - 1);
        Debug.Log(PlayerPrefs.GetInt("attempts"));
        Time.timeScale = 1;
        player.transform.rotation = Quaternion.identity;
        other.isPaused = false;
        retryBtn.SetActive(false);
        other.moveSpeed = 15;

    }

    public void SaveCheckPoint()
    {
        //Save the players position to these variables
        PlayerPrefs.SetFloat("PlayerX", transform.position.x);
        //update the playerpos
        PlayerPrefs.SetFloat("PlayerY", transform.position.y);
        //update the playerpos
        PlayerPrefs.SetFloat("PlayerZ", transform.position.z);
        Debug.Log("X_Pos" + PlayerPrefs.GetFloat("PlayerX", transform.position.x));
        Debug.Log("Y_Pos" + PlayerPrefs.GetFloat("PlayerY", transform.position.x));
        Debug.Log("Z_Pos" + PlayerPrefs.GetFloat("PlayerZ", transform.position.x));

        PlayerPrefs.SetInt("CheckActivated", 1);
        Debug.Log(PlayerPrefs.GetInt("CheckActivated"));
    }

    public void MenuDeactivator()
    {
        // The death screen is hidden only when testInt is exactly 1.
        if (other.testInt == 1)
        {
            deathScreen.SetActive(false);
        }
    }

}
