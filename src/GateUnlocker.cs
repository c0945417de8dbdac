/*
 * Opens a gate while an "Unlocker"-tagged collider is inside this trigger. It also recolors the
 * trigger's renderer to show that state. The trigger callbacks only set a flag and a color, and
 * Update turns the gate on or off from that flag every frame.
 */
using UnityEngine;

public class GateUnlocker : MonoBehaviour
{
	private void Start()
	{
		this.hurdleRend = base.GetComponent<Renderer>();
		this.isTriggerOn = false;
		// Renderer.material gives this object its own material instance, so other objects that
		// share it are not recolored.
		this.hurdleRend.material.color = this.initialColor;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Unlocker"))
		{
			Debug.Log("Player entered Hurdle Deactivator");
			this.hurdleRend.material.color = this.activatorColor;
			this.isTriggerOn = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Unlocker"))
		{
			// A single bool tracks presence. If two Unlocker objects overlap and one leaves, the
			// gate closes even though the other is still inside.
			this.isTriggerOn = false;
			this.hurdleRend.material.color = this.initialColor;
		}
	}

	private void Update()
	{
		if (this.isTriggerOn)
		{
			this.gate.SetActive(false);
		}
		else
		{
			this.gate.SetActive(true);
		}
	}

	public GameObject gate;

	private Renderer hurdleRend;

	public Color initialColor;

	public Color activatorColor;

	private bool isTriggerOn;
}
