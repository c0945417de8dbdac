/*
 * Alternates a "Danger" object and a "Go" object on a timer. `realTime` counts the Go phase and
 * `secondTime` counts the Danger phase that follows it.
 */
using UnityEngine;

public class ElectricController : MonoBehaviour
{
	private void Start()
	{
		this.Danger.SetActive(true);
		this.Go.SetActive(false);
	}

	private void Update()
	{
		this.realTime += Time.deltaTime;
		Debug.Log("Real Time is" + this.realTime);
		// Example with timeForWait 2: Danger shows from Start until about 4 s. Then Go and Danger
		// alternate every 2 s, since realTime restarts at 0 each time Go is shown.
		if (this.realTime > this.timeForWait)
		{
			this.Go.SetActive(false);
			this.Danger.SetActive(true);
			this.secondTime += Time.deltaTime;
			Debug.Log("Second time is : " + this.secondTime);
			if (this.secondTime > this.timeForWait)
			{
				this.realTime = 0f;
				this.Go.SetActive(true);
				this.Danger.SetActive(false);
			}
		}
		// Runs right after the reset, so secondTime starts from zero in the next Danger phase.
		if (this.realTime < this.timeForWait)
		{
			this.secondTime = 0f;
		}
	}

	public float timeForWait;

	public float realTime;

	public float secondTime;

	public GameObject Danger;

	public GameObject Go;
}
