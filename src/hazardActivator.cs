/*
 * Keeps a hazard hidden until the player first enters this trigger. Nothing here hides it again.
 */
using UnityEngine;

public class hazardActivator : MonoBehaviour
{
	private void Start()
	{
		this.steelHazard.SetActive(false);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			this.steelHazard.SetActive(true);
		}
	}

	public GameObject steelHazard;
}
