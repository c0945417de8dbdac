/*
 * Reads the highest level reached from PlayerPrefs at start, hides all overlay images, then each
 * frame locks later level buttons and shows their overlays.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlockerManazer : MonoBehaviour
{
    public Button[] levelBtns;
    public int levelReached;

    public GameObject[] imagesToBeDeleted;
    // Start is called before the first frame update
    public void Start()
    {
        levelReached = PlayerPrefs.GetInt("levelReached");

        for (int i = 0; i < levelBtns.Length; i++)
        {


            imagesToBeDeleted[i].SetActive(false);


        }
    }

    public void Update()
    {

        // Button 0 is never locked; for example, a levelReached of 3 locks buttons 3 and up, and a
        // missing key (0) locks every button from 1.
        for (int i = 1; i < levelBtns.Length; i++)
        {
            if (i >= levelReached)
            {
                levelBtns[i].interactable = false;
                imagesToBeDeleted[i].SetActive(true);
            }
        }
    }
}
