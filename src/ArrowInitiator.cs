/*
 * Spawns a copy of Arrow_obj under arrowPos whenever the accumulated frame time passes
 * desiredTime, launching it along diseredVector scaled by speed.
 */
using UnityEngine;

public class ArrowInitiator : MonoBehaviour
{
    public Rigidbody Arrow_obj;
    public Transform arrowPos;
    public string direction;
    public Vector3 diseredVector;
    public float desiredTime;
    float timeDue;
    public float speed;

    // Update is called once per frame
    void Update()
    {
        timeDue += Time.deltaTime;
        if(timeDue > desiredTime)
        {
            Rigidbody arrow = Instantiate(Arrow_obj, arrowPos);
            arrow.velocity = diseredVector * speed;
            // The timer resets so the next arrow comes after another full interval.
            timeDue = 0f;
        }
         
    }
}
