/*
 * Swings the object about its X axis through three angles. ChangeRotation steps the target angle
 * every resetTime through a repeating Invoke, and FixedUpdate eases the rotation toward the
 * current target.
 */
using UnityEngine;

public class HammerRotator : MonoBehaviour
{
	private void Start()
	{
		this.ChangeRotation();
	}

	private void FixedUpdate()
	{
		Quaternion targetRotation = Quaternion.Euler(this.tiltAngle, 0f, 0f);
		// Each step covers a fraction deltaTime*smooth of the remaining angle. With smooth 2 and a
		// 0.02 s physics step, that is 4%, so the swing slows as it nears the target.
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, targetRotation, Time.deltaTime * this.smooth);
	}

	private void ChangeRotation()
	{
		// Cycles empty → angle1 → angle2 → angle3 → empty. Any other string set in the inspector
		// matches no branch, so the angle stays fixed while the Invoke keeps rescheduling.
		if (this.currentState == string.Empty)
		{
			this.tiltAngle = this.angle1;
			this.currentState = "moving to To";
		}
		else if (this.currentState == "moving to To")
		{
			this.tiltAngle = this.angle2;
			this.currentState = "moving to fro";
		}
		else if (this.currentState == "moving to fro")
		{
			this.tiltAngle = this.angle3;
			this.currentState = string.Empty;
		}
		base.Invoke("ChangeRotation", this.resetTime);
	}

	public float tiltAngle;

	public float angle1;

	public float angle2;

	public float angle3;

	public float resetTime;

	public float smooth = 2f;

	public string currentState = string.Empty;
}
