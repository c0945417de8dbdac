/*
 * Tracks which of three control schemes is chosen. UiController saves the number under "Controll"
 * and sets one of three flags, and Update redraws the selection every frame from those flags. For
 * chosen index i, activatedImages[i] is shown and the other two are hidden. controllBtns[i] is
 * hidden while the other two are shown, the other two normalImages are shown, and normalImages[i]
 * is left as it is.
 */
using UnityEngine;

public class UIControllManazer : MonoBehaviour {
    public GameObject[] activatedImages;
    public GameObject[] normalImages;
    public GameObject[] controllBtns;
    /// <summary>
    /// Until UiController runs, all three flags are false and Update changes nothing.
    /// </summary>
    bool isJoystcik;
    bool isArrow;
    bool is2JoyStick;
    private int input;
    
    public void UiController(int controllType)
    {
        // Only 1, 2 and 3 change the flags. Any other number is still saved but keeps the previous
        // selection. Each matching branch sets all three flags, so at most one is true.
        PlayerPrefs.SetInt("Controll", controllType);
        input = PlayerPrefs.GetInt("Controll");
        if (input == 1)
       {
       isJoystcik = true;
           isArrow = false;
           is2JoyStick = false;
       }
       else if (input == 2)
       {
           isJoystcik = false;
           isArrow = true;
           is2JoyStick = false;
       } else if (input == 3)
        {
            isJoystcik = false;
            isArrow = false;
            is2JoyStick = true;

        }
    }
    
	// Update is called once per frame
	void Update () {
        if (isJoystcik)
        {
            activatedImages[0].SetActive(true);
            activatedImages[1].SetActive(false);
            activatedImages[2].SetActive(false);
            controllBtns[0].SetActive(false);
            controllBtns[1].SetActive(true);
            controllBtns[2].SetActive(true);
            normalImages[1].SetActive(true);
            normalImages[2].SetActive(true);
            Debug.Log("Joy Stick Button is Activated");
        }
        else if (isArrow)
        {
            activatedImages[1].SetActive(true);
            activatedImages[0].SetActive(false);
            activatedImages[2].SetActive(false);
            controllBtns[1].SetActive(false);
            controllBtns[0].SetActive(true);
            controllBtns[2].SetActive(true);
            normalImages[0].SetActive(true);
            normalImages[2].SetActive(true);
            Debug.Log("Arrows Button is Activated");

        }
        else if (is2JoyStick)
        {
            activatedImages[2].SetActive(true);
            activatedImages[0].SetActive(false);
            activatedImages[1].SetActive(false);
            controllBtns[2].SetActive(false);
            controllBtns[1].SetActive(true);
            controllBtns[0].SetActive(true);
            normalImages[1].SetActive(true);
            normalImages[0].SetActive(true);
            Debug.Log("Two Joy Button is Activated");
        }
	}
}
