/*
 * Moves a hazard back and forth between the `up` and `down` transforms. ChangePosition flips the
 * target every resetTime through a repeating Invoke, and FixedUpdate eases the hazard toward that
 * target.
 */
using UnityEngine;

public class HazardMover : MonoBehaviour
{
	private void Start()
	{
		this.ChangePosition();
	}

	private void FixedUpdate()
	{
		// Moves a fraction speed*deltaTime of the remaining distance each step. With speed 1 and a
		// 0.02 s step, that is 2%, so the hazard may not reach the target before it flips.
		this.steelHazard.position = Vector3.Lerp(this.steelHazard.position, this.newPosition, this.speed * Time.deltaTime);
	}

	private void ChangePosition()
	{
		if (this.currentPosition == string.Empty)
		{
			this.currentPosition = "Up";
			// The target position is copied when the state flips, so moving `up` later has no
			// effect until the next flip.
			this.newPosition = this.up.position;
		}
		else if (this.currentPosition == "Up")
		{
			this.currentPosition = string.Empty;
			this.newPosition = this.down.position;
		}
		base.Invoke("ChangePosition", this.resetTime);
	}

	public float speed = 1f;

	public float resetTime = 2f;

	public Transform up;

	public Transform down;

	public string currentPosition = string.Empty;

	private bool isActive;

	public Transform steelHazard;

	public Vector3 newPosition;
}
