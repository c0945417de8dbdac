/*
 * Shows ads through the Unity Ads API and reacts to their results. Start hides a UI button and a
 * coroutine polls until an ad is ready before showing it. Update watches the `flag` counter on the
 * sibling `PlayerMovement` and plays a "video" ad once it passes 8. `ShowAd` plays a
 * "rewardedVideo" ad, and on a finished view `HandleAdResult` adds two to the stored "attempts"
 * count.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManazer : MonoBehaviour
{
	private void Start()
	{
		this.other = base.GetComponent<PlayerMovement>();
		this._button.SetActive(false);
		base.StartCoroutine(this.ShowButtonWhenReady());
	}

	private IEnumerator ShowButtonWhenReady()
	{
		// Checks once per frame. The button stays hidden until the default placement reports
		// ready.
		while (!Advertisement.IsReady())
		{
			yield return null;
		}
		this._button.SetActive(true);
		yield break;
	}

	private void Update()
	{
		if (this.other.flag > 8)
		{
			// The counter is cleared even when no ad is ready, so the player must pass 8 again
			// before the next try.
			this.other.flag = 0;
			if (Advertisement.IsReady("video"))
			{
				Advertisement.Show("video");
				this.other.flag = 0;
			}
		}
	}

	public void ShowAd()
	{
		// Readiness is checked on the default placement, not on "rewardedVideo" itself.
		if (Advertisement.IsReady())
		{
			Advertisement.Show("rewardedVideo", new ShowOptions
			{
				resultCallback = this.HandleAdResult
			});
		}
	}

	public void HandleAdResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Failed:
			Debug.Log("Player failed the Ad");
			break;
		case ShowResult.Finished:
			// GetInt returns 0 when the key is absent, so the first reward stores 2.
			PlayerPrefs.SetInt("attempts", PlayerPrefs.GetInt("attempts") + 2);
			break;
		case ShowResult.Skipped:
			Debug.Log("Player skipped");
			break;
		}
	}

	private PlayerMovement other;

	private bool interactable;

	public GameObject _button;

	private int attempts;
}
