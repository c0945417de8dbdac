/*
 * Drives the main menu's panels. Start shows only the menu panel, and each opener/closer pair
 * swaps one sub-panel (settings, level selector, credits, rate prompt) with it. SoundMute and
 * LevelIntro flip an indicator image pair and a button pair and save the choice as 1 or 0 in
 * PlayerPrefs. Which panel is open is held only in the objects' active flags, so every closer
 * reactivates the menu panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SettingsManazer : MonoBehaviour {
    
    public  GameObject onImg;
    public  GameObject offImg;
    public  GameObject introOnImg;
    public  GameObject introOffImg;
    public AudioSource audioSource;
    public  GameObject menuOptions;
    public  GameObject SettingsOptions;
    public  GameObject leveSelector;
    public  GameObject Credits;
    public  GameObject soundOffBtn;
    public  GameObject soundOnBtn;
    public  GameObject IntroOffBtn;
    public  GameObject IntroOnBtn;
    public  GameObject rateGame;
    /// <summary>
    /// rateGame is not touched here, so its starting state comes from the scene.
    /// </summary>
    void Start () {
        menuOptions.SetActive(true);
        SettingsOptions.SetActive(false);
        leveSelector.SetActive(false);
        Credits.SetActive(false);
	}
    
    /// <summary>
    /// The argument means "mute". false shows the on image and on button and saves 1; true shows
    /// the off pair and saves 0.
    /// </summary>
    public void SoundMute(bool on)
    {
        
        if(!on)
        {
            offImg.SetActive(false);
            onImg.SetActive(true);
            // SoundManazer reads this key in every Update, so its audio source follows the change
            // on its next frame.
            PlayerPrefs.SetInt("Sound", 1);
            soundOnBtn.SetActive(true);
            soundOffBtn.SetActive(false);
            Debug.Log(" Sound is " + PlayerPrefs.GetInt("Sound"));
        }
        else if(on)
        {
            offImg.SetActive(true);
            onImg.SetActive(false);
            soundOnBtn.SetActive(false);
            soundOffBtn.SetActive(true);
            PlayerPrefs.SetInt("Sound", 0);
            Debug.Log(" Sound is " + PlayerPrefs.GetInt("Sound"));
        }
    }

    /// <summary>
    /// Each opener hides the menu panel, and its matching closer shows it again.
    /// </summary>
    public void SettingsActivator()
    {
        SettingsOptions.SetActive(true);
        menuOptions.SetActive(false);
    }
	
    public void SettingsDeactivator()
    {
        SettingsOptions.SetActive(false);
        menuOptions.SetActive(true);
    }
    public void LevelSelectorActivator()
    {
        leveSelector.SetActive(true);
        menuOptions.SetActive(false);
    }
    public void LevelSelectorDeActivator()
    {
        leveSelector.SetActive(false);
        menuOptions.SetActive(true);
    }
    public void CreditsActivator()
    {
        Credits.SetActive(true);
        menuOptions.SetActive(false);
    }
    public void CreditsDeActivator()
    {
        Credits.SetActive(false);
        menuOptions.SetActive(true);
    }
    public void RateUs()
    {
        rateGame.SetActive(true);
        menuOptions.SetActive(false);
    }
    public void CloseRateUs()
    {
        rateGame.SetActive(false);
        menuOptions.SetActive(true);
    }
    /// <summary>
    /// Hands a fixed external URL to Application.OpenURL.
    /// </summary>
    public void Sure()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.talrilio.magicsuperball");
    }
    /// <summary>
    /// Same scheme as SoundMute, for the "LIntro" key: false saves 1 and shows the intro-on pair,
    /// true saves 0 and shows the intro-off pair.
    /// </summary>
    public void LevelIntro(bool on)
    {

        if (!on)
        {
            introOffImg.SetActive(false);
            introOnImg.SetActive(true);
            PlayerPrefs.SetInt("LIntro", 1);
            IntroOnBtn.SetActive(true);
            IntroOffBtn.SetActive(false);
            Debug.Log(" Lintro is " + PlayerPrefs.GetInt("LIntro"));
        }
        else if (on)
        {
            introOffImg.SetActive(true);
            introOnImg.SetActive(false);
            IntroOnBtn.SetActive(false);
            IntroOffBtn.SetActive(true);
            PlayerPrefs.SetInt("LIntro", 0);
            Debug.Log(" Lintro is " + PlayerPrefs.GetInt("LIntro"));
        }
    }
}
