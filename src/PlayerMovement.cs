/*
 * Moves the player by adding camera-relative force to its Rigidbody each frame, taken from the
 * keyboard axes or, when it reports a direction, a virtual joystick. Trigger contacts drive the
 * rest: pickups add score and spawn a shield effect, enemies and falling below deathHeight go
 * through Death, and the win marker records progress in PlayerPrefs. isPaused is turned into
 * Time.timeScale 0 or 1 on every frame. An adFlag counter in PlayerPrefs shows a Unity Ads video
 * once it reaches 9 and is reset to 0 when the video plays. Start caches the Rigidbody, camera and
 * Checkpoint_loader that Update relies on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PlayerMovement : MonoBehaviour
{
    //For Movement
    public float moveSpeed;
    private Rigidbody controller;
    private Transform camTransfrom;

    //For Score
    public int levelToUnlock;
    public Text scoreText;
    private float l_duration;
    public Text durationText;

    // For Power
    public GameObject shieldFx;
    bool shieldActivated;
    public Transform shieldIntiatePos;

    //For Retries
    public int retryAttempt;
    public GameObject retryBtn;
    public GameObject mainMenuBtn;
    public GameObject levelCompletedBtn;

    //For Level Failure
    public Text retryRemaining;
    public GameObject levelFailed;
    public GameObject l_F_withCheckpoint;
    Checkpoint_loader checkpointLoader;
    public float deathHeight;
    public bool isPaused;
    public int testInt;
    public int flag;
    public bool isAlive;
    private bool isJumped;
    private float dueTime;
    public GameObject jumpBtn;

    // For Sound
    public AudioSource pickupSource;

    [HideInInspector]
    public int count;
    [HideInInspector]
    public bool isPlayerWon;
    public GameObject collectFx;
    public float drag = 0.5f;
    public float terminaRotationSpeed = 25;
    public float jumpHeight = 15f;
    public VirtualJoyStick moveJoystic;

    private void Start()
    {
        // An adFlag above 8 shows a ready video and resets the counter; if no video is ready,
        // Update's Displayer keeps trying.
        if (PlayerPrefs.GetInt("adFlag") > 8)
        {
            if(Advertisement.IsReady("video"))
            {
                Advertisement.Show("video");
                PlayerPrefs.SetInt("adFlag", 0);
            }
        }
        Debug.Log("Flag in Player Movement :" + PlayerPrefs.GetInt("adFlag"));
        controller = GetComponent<Rigidbody>();
        checkpointLoader = GetComponent<Checkpoint_loader>();
        controller.drag = drag;
        controller.maxAngularVelocity = terminaRotationSpeed;
        camTransfrom = Camera.main.transform;
        count = 0;
        SetScoreText();
        retryBtn.SetActive(false);
        mainMenuBtn.SetActive(false);
        levelCompletedBtn.SetActive(false);
        retryAttempt = PlayerPrefs.GetInt("attempts");
        levelFailed.SetActive(false);
        l_F_withCheckpoint.SetActive(false);
        // CheckActivated is cleared on every scene start, so Death shows the plain failure panel
        // until that flag becomes 1 again.
        if (PlayerPrefs.GetInt("CheckActivated") == 1)
        {
            PlayerPrefs.SetInt("CheckActivated", 0);
            Debug.Log(PlayerPrefs.GetInt("CheckActivated"));
        }
        checkpointLoader.DeleteCheckpoint();
        isPlayerWon = false;
        isPaused = false;
    }

    public void Update()
    {
        // A flag of 9 or more matches Start's test of above 8, and Displayer is called on every
        // frame until a video is shown.
        flag = PlayerPrefs.GetInt("adFlag");
        if (flag >= 9)
        {
            Displayer();
        }
        retryAttempt = PlayerPrefs.GetInt("attempts");
        testInt = PlayerPrefs.GetInt("CheckActivated");
        Vector3 movement = Vector3.zero;
        movement.x = Input.GetAxis("Horizontal");
        movement.z = Input.GetAxis("Vertical");
        if (movement.magnitude > 1)
        {
            movement.Normalize();
        }
        // A nonzero joystick direction replaces the keyboard input entirely and is not capped at
        // length 1.
        if (moveJoystic.InputDirection != Vector3.zero)
        {
            movement = moveJoystic.InputDirection;
        }
        Vector3 dir = camTransfrom.TransformDirection(movement);
        // Dropping y and rescaling keeps camera pitch from weakening the push: input (0,0,1) under
        // a downward-tilted camera becomes (0,-0.5,0.87), flattens to (0,0,0.87) and is restored
        // to length 1, giving a force of moveSpeed.
        dir = new Vector3(dir.x, 0, dir.z);
        dir = dir.normalized * movement.magnitude;
        controller.AddForce(dir * moveSpeed);
        // While time scale is 0, physics does not step, so the body stays below deathHeight and
        // Death repeats each frame.
        if (transform.position.y < deathHeight)
        {
            Debug.Log("Player Died");
            isPaused = true;
            Death();
        }
        Duration();
        retryRemaining.text = string.Empty + retryAttempt;
        // A time scale of 0 also makes Time.deltaTime 0, which freezes the duration counter and
        // the jump timer.
        if (isPaused)
        {
            Time.timeScale = 0;
        }
        else if(isPaused == false)
        {
            Time.timeScale = 1;
        }
        // Three seconds after a jump, the jump button is shown again.
        if (isJumped)
        {
            dueTime += Time.deltaTime;
            if(dueTime >3.0f)
            {
                Debug.Log("Current Time :" + dueTime.ToString("f2"));
                Jump(false);
                jumpBtn.SetActive(true);
                dueTime = 0.0f;
                isJumped = false;
            }
        }
        // A false isAlive adds one to adFlag, then is set back to true so that the next frame does
        // not count it again.
        if (!isAlive)
        {
            TriesAdder();
            isAlive = true;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Handling Collectables
        if (other.gameObject.CompareTag("Pickup"))
        {
            other.gameObject.SetActive(false);
            count = count + 10;
            SetScoreText();
            // This is for sound
            pickupSource.Play();
            SetPowerShield();
        }
        else if (other.gameObject.CompareTag("Enemy"))
        {
            // Enemy hits count toward the ad threshold, but falling below deathHeight does not.
            PlayerPrefs.SetInt("adFlag", PlayerPrefs.GetInt("adFlag")+ 1);
            isPaused = true;
            Death();
        }
        else if (other.gameObject.CompareTag("WinPos"))
        {
            // Setting moveSpeed to 0 stops Update from adding any further force.
            moveSpeed = 0;
            LevelWon();
            PlayerPrefs.SetFloat("Duration", l_duration);
            Debug.Log(PlayerPrefs.GetInt("levelReached"));
        }
    }

    void SetScoreText()
    {
        scoreText.text = string.Empty + count.ToString();
    }

    void LevelWon()
    {
        // levelReached is only ever raised: with levelToUnlock 3 and levelReached 5, it stays 5.
        if (levelToUnlock > PlayerPrefs.GetInt("levelReached"))
        {
            PlayerPrefs.SetInt("levelReached", levelToUnlock);
        }
        Debug.Log("Won");
        levelCompletedBtn.SetActive(true);
        PlayerPrefs.Save();
        isPlayerWon = true;
        PlayerPrefs.SetInt("jemsScore", count);
    }

    void Duration()
    {
        l_duration += Time.deltaTime;
        durationText.text = l_duration.ToString("f0");
    }

    public void Death()
    {
        Debug.Log("Player Died");
        testInt = PlayerPrefs.GetInt("CheckActivated");
        // The checkpoint panel needs both a remaining retry and an active checkpoint; otherwise
        // the plain failure panel opens.
        if (retryAttempt > 0 &&testInt == 1)
        {
            l_F_withCheckpoint.SetActive(true);
        }
        else
        {
            levelFailed.SetActive(true);
        }
        moveSpeed = 0;
    }

    public void SetPowerShield()
    {
        shieldActivated = true;
        // Each pickup spawns a new effect, parented to shieldIntiatePos so that it follows that
        // transform.
        GameObject collectEffects = Instantiate(shieldFx, shieldIntiatePos.position, shieldIntiatePos.rotation);
        collectEffects.transform.SetParent(shieldIntiatePos.transform);
        Debug.Log(count);
    }

    public void Jump(bool state)
    {
        // Only a true value jumps, replacing the whole velocity with (0, jumpHeight, 0), which
        // clears horizontal motion; false does nothing.
        if (state)
        {
            controller.velocity = new Vector3(0, jumpHeight, 0);
            isJumped = true;
            jumpBtn.SetActive(false);
        }
    }

    public void TriesAdder()
    {
        PlayerPrefs.SetInt("adFlag", PlayerPrefs.GetInt("adFlag") + 1);
        Debug.Log("Tries Adder flag :" + PlayerPrefs.GetInt("adFlag"));
    }

    public void Displayer()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
            PlayerPrefs.SetInt("adFlag", 0);
            Debug.Log("Ad is Displayed And Adflag is set to " + PlayerPrefs.GetInt("adFlag"));
        }
        if (Advertisement.IsReady("video") == false)
        {
            Debug.Log("Ads is not loaded");
        }
    }
}
