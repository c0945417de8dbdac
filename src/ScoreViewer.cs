using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Counts the gem, heart and duration figures up from zero on the end-of-level screen at Speed
/// units per second, each tally starting only after the one before it.
/// </summary>
public class ScoreViewer : MonoBehaviour {
    public Text jemsText;
    public Text durationText;
    public Text HeartText;
    public PlayerMovement player;
    public int Speed;
    private float jemsTally,heartTally;
    private float durationTally;
    private bool showDuration;
    private bool showHeart;
    // Use this for initialization
    void Start () {
        jemsText.text   =   string.Empty;
        durationText.text   =   string.Empty;
        HeartText.text  =   string.Empty;
        
    }
    
    // Update is called once per frame
    void Update () {
        // Forces normal time every frame, so the tally still advances if the game was paused
        // before this screen appeared.
        Time.timeScale  =  1;
        if (jemsTally < player.count)
        {
            jemsTally += Time.deltaTime * Speed;
            jemsText.text = jemsTally.ToString("f0");
            // The heart tally waits until the gem count has caught up with player.count.
            if (player.count <= jemsTally)
            {
                showHeart = true;
            }
        }
        // A tally whose target is already reached counts as done.
        else
        {
            showHeart = true;
        }
        
        // The duration tally has its own counter and waits until the heart tally is done.
        if (showHeart && heartTally < PlayerPrefs.GetInt("attempts"))
        {
            heartTally += Time.deltaTime * Speed;
            HeartText.text = heartTally.ToString("f0");
            showDuration = PlayerPrefs.GetInt("attempts") <= heartTally;
        }
        else if (showHeart)
        {
            showDuration = true;
        }
        // Reached once the heart tally is done.
        if (showDuration && durationTally < Mathf.FloorToInt(PlayerPrefs.GetFloat("Duration")))
        {
            durationTally += Time.deltaTime * Speed;
            durationText.text = durationTally.ToString("f0");
        }
    }
}
