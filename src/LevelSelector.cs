/*
 * Locks level buttons and shows lock images according to the saved "levelReached" value, which
 * defaults to 0. It passes chosen level names to a fader for loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelector : MonoBehaviour
{
	private void Start()
	{
		int levelReached = PlayerPrefs.GetInt("levelReached", 0);
		Debug.Log(PlayerPrefs.GetInt("levelReached").ToString());
		for (int i = 0; i < this.levleButtons.Length; i++)
		{
			// Button i works only once level i+1 is reached.
			if (i + 1 > levelReached)
			{
				// Buttons are only disabled here, never re-enabled. Example with levelReached 3:
				// buttons 0–2 keep their scene state and buttons 3 and above are disabled.
				this.levleButtons[i].interactable = false;
			}
		}
		for (int j = 0; j < this.LockedImages.Length; j++)
		{
			// With levelReached 3, images 0–2 are hidden and the rest stay as placed.
			if (j + 1 <= levelReached)
			{
				this.LockedImages[j].SetActive(false);
			}
		}
	}

	public void SelectLevel(string levleName)
	{
		this.fader.MoveTo(levleName);
	}

	public LevelFader fader;

	public Button[] levleButtons;

	public GameObject[] LockedImages;
}
