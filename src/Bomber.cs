/*
 * Swaps a bomb's body for its explosion object when something tagged Player or EtcPlayer enters
 * its trigger. For the player, isDead latches true and the player dies. From the next frame on,
 * Update calls player.Death every frame, while desiredTime counts up and is logged.
 */
using UnityEngine;

public class Bomber : MonoBehaviour
{
    public GameObject bomb;
    public GameObject bombBody;
    bool isDead;
    bool deadDisplay;
    public PlayerMovement player;
    float desiredTime;
    public Renderer red;
    float value;
    public float dueTime;
    // Start is called before the first frame update
    void Start()
    {
       // The explosion object stays hidden until a trigger hit.
       bomb.SetActive(false);
       isDead = false;
       deadDisplay = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            bomb.SetActive(true);
            isDead = true;
            Debug.Log("IS Dead Set to true");
            player.Death();
            bombBody.SetActive(false);
        }

        // Other tagged objects set off the same visual swap without killing the player.
        if (other.CompareTag("EtcPlayer"))
        {
            bomb.SetActive(true);
            bombBody.SetActive(false);

        }
    }

    // Update is called once per frame
    void Update()
    {
        if(isDead)
        {
           desiredTime += Time.deltaTime;
            Debug.Log("Desired time is" + desiredTime);
            deadDisplay = true;
        }
       
        if(deadDisplay)
        {
           player.Death();
        }
    }
}
