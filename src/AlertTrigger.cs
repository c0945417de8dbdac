/*
 * Pauses the player and shows an alert image when the player enters this trigger. The alert works
 * once, because leaving removes the component.
 */
using System;
using UnityEngine;

public class AlertTrigger : MonoBehaviour
{
	private void Start()
	{
		this.RemoveAlert();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			this.alertImage.SetActive(true);
			this.pScript.isPaused = true;
		}
	}

	public void RemoveAlert()
	{
		this.alertImage.SetActive(false);
		// Also called from Start, so the game begins unpaused with the image hidden.
		this.pScript.isPaused = false;
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			// Destroys only this component, not its GameObject, so later entries no longer raise
			// the alert.
			UnityEngine.Object.Destroy(this);
		}
	}

	public GameObject alertImage;

	public PlayerMovement pScript;
}
