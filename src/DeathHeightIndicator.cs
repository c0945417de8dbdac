/*
 * When the player enters this trigger, the referenced PlayerMovement gets newHeight as its
 * deathHeight.
 */
using UnityEngine;

public class DeathHeightIndicator : MonoBehaviour
{
    public PlayerMovement cheight;
    public int newHeight;

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            cheight.deathHeight = newHeight;
        }
    }
}
