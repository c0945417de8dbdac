/*
 * Fires a copy of Fire_ball from prefab_intiator's position and rotation every fireRate seconds,
 * moving at speed along this object's local right axis.
 */
using UnityEngine;

public class FireBallInitiaor : MonoBehaviour
{
    public Rigidbody Fire_ball;
    public Transform prefab_intiator;
    public int speed;
    public float nextFire;
    public float fireRate = 1f;
    AudioSource Firesound;
    void Update()
    {
        while(Time.time > nextFire)
        {
            // Moving nextFire past Time.time makes the loop run at most once per frame.
            nextFire = Time.time + fireRate;
            Rigidbody FireBall = Instantiate(Fire_ball, prefab_intiator.position, prefab_intiator.rotation);
            FireBall.velocity = transform.TransformDirection(Vector3.right * speed);
        }
       
    }
}
