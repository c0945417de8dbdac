/*
 * Saves this object's position to PlayerPrefs when it touches a CheckPoint-tagged trigger, and
 * restores it on request. LoadCheckpoint moves the object back, hides the retry button, sets the
 * PlayerMovement speed to 15, uses one retry attempt and sets timeScale back to 1.
 * DeleteCheckpoint clears the three saved keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class Checkpoint_loader : MonoBehaviour
{

    public GameObject checkpoint;
    Vector3 savedPos;
    public PlayerMovement other;
    public Transform Player;
    public GameObject retryBtn;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The parameter hides the field of the same name, so here other is the touching collider, not
    /// the PlayerMovement.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("CheckPoint"))
        {
            SaveCheckPoint();
        }
    }

    public void LoadCheckpoint()
    {
        // With no saved keys, GetFloat returns 0, so the object moves to the world origin.
        float x = PlayerPrefs.GetFloat("PlayerX");
        float y = PlayerPrefs.GetFloat("PlayerY");
        float z = PlayerPrefs.GetFloat("PlayerZ");
        savedPos = new Vector3(x, y, z);

        transform.position = savedPos;
        retryBtn.SetActive(false);
        other.moveSpeed = 15f;
        other.retryAttempt -= 1;
        Time.timeScale = 1f;

        retryBtn.SetActive(false);
    }


    public void SaveCheckPoint()
    {
        PlayerPrefs.SetFloat("PlayerX", transform.position.x);
        PlayerPrefs.SetFloat("PlayerY", transform.position.y);
        PlayerPrefs.SetFloat("PlayerZ", transform.position.z);
        // These logs read back the stored values; the default arguments apply only if a key is
        // missing.
        Debug.Log("X_Pos" + PlayerPrefs.GetFloat("PlayerX", transform.position.x));
        Debug.Log("Y_Pos" + PlayerPrefs.GetFloat("PlayerY", transform.position.x));
        Debug.Log("Z_Pos" + PlayerPrefs.GetFloat("PlayerZ", transform.position.x));
    }

    public void DeleteCheckpoint()
    {

        PlayerPrefs.DeleteKey("PlayerX");
        PlayerPrefs.DeleteKey("PlayerY");
        PlayerPrefs.DeleteKey("PlayerZ");

    }


}
