/*
 * Hides the assigned obstacle object when a collider tagged Player_fireball enters this trigger.
 */
using UnityEngine;

public class obstacleDestructor : MonoBehaviour
{
    public GameObject obstacle;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player_fireball")
        {
            obstacle.SetActive(false);
        }
    }
}
