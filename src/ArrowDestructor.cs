/*
 * Removes its GameObject a fixed delay after it starts updating.
 */
using System;
using UnityEngine;

public class ArrowDestructor : MonoBehaviour
{
	private void Update()
	{
		// Every frame queues another delayed destroy. The first one still fires about destroyTime
		// after the first frame.
		UnityEngine.Object.Destroy(base.gameObject, this.destroyTime);
	}

	public float destroyTime = 2f;
}
