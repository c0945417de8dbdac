/*
 * Each frame, applies the "Sound" PlayerPrefs value. 0 mutes audioObject and shows audioBtns[1],
 * and 1 unmutes it and shows audioBtns[0]. Any other value leaves all of them as they are.
 * audioBtns needs at least two elements.
 */
using UnityEngine;

public class SoundManazer : MonoBehaviour {
    
   public AudioSource audioObject;
   public AudioSource btnAudio;
   public GameObject[] audioBtns;
	// Use this for initialization
	void Start () {
        // This overwrites any saved value, so sound starts on each time this object starts.
        PlayerPrefs.SetInt("Sound", 1);

    }
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioObject.mute = true;
            audioBtns[0].SetActive(false);
            audioBtns[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Sound") == 1)
        {
            audioObject.mute = false;
            audioBtns[0].SetActive(true);
            audioBtns[1].SetActive(false);
        }
	}
    public void PlayBtnSound()
    {
        btnAudio.Play();
    }
    public void SoundValue(int value)
    {
        PlayerPrefs.SetInt("Sound", value);
    }
}
