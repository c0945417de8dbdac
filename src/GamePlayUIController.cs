/*
 * Polls PlayerPrefs every frame to choose a camera setup and the intro or no-intro objects, and
 * handles pausing. Escape shows the pause screen, sets timeScale to 0 and marks the PlayerMovement
 * paused; Resume reverses all three.
 */
using UnityEngine;

public class GamePlayUIController : MonoBehaviour
{
    public GameObject cam_free;
    public GameObject cam_joyStick, cam_joy;
    public GameObject PausedScreen;
    public PlayerMovement other;
    public GameObject withIntro, withoutIntro,introCutsceneCam;
    // Start is called before the first frame update
    void Start()
    {
        PausedScreen.SetActive(false);

       



    }

    // Update is called once per frame
    void Update()
    {
        // A Controll value of 1 picks the free camera and 3 picks the joystick camera; any other
        // value leaves the objects as they are.
        if( PlayerPrefs.GetInt("Controll")==1)
        {
            cam_free.SetActive(true);
            cam_joy.SetActive(false);
            cam_joyStick.SetActive(false);
        }

       else if (PlayerPrefs.GetInt("Controll") == 3)
        {
            cam_joy.SetActive(true);
            cam_free.SetActive(false);
            cam_joyStick.SetActive(true);

        }

        // GetKey is true on every frame the key is held, so this block repeats while Escape is
        // down.
        if(Input.GetKey(KeyCode.Escape))
        {
            PausedScreen.SetActive(true);
            Time.timeScale = 0f;
            other.isPaused = true;
        }


        // An LIntro of 0, which is also what GetInt returns for a missing key, shows the no-intro
        // setup; 1 shows the intro setup with its cutscene camera.
        if (PlayerPrefs.GetInt("LIntro") == 0)
        {
            withoutIntro.SetActive(true);
            withIntro.SetActive(false);
            introCutsceneCam.SetActive(false);
        }
        
        if(PlayerPrefs.GetInt("LIntro") == 1)
        {
            withIntro.SetActive(true);
            withoutIntro.SetActive(false);
            introCutsceneCam.SetActive(true);
        }
    }

   public void Resume()
    {
        PausedScreen.SetActive(false);
        Time.timeScale = 1f;
        other.isPaused = false;
    }
}
