/*
 * Changes world gravity while the player is inside this trigger. Physics.gravity is global, so
 * every rigidbody is affected.
 */
using UnityEngine;

public class AntiGravity : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			Physics.gravity = new Vector3(0f, this.newGravity, 0f);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			// Restores a fixed -9.8 on y, not whatever gravity was set before entry.
			Physics.gravity = new Vector3(0f, -9.8f, 0f);
		}
	}

	public Rigidbody Player;

	public float newGravity;
}
