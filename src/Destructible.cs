/*
 * On a mouse click, spawns destroyedVersion at this object's position and rotation, then destroys
 * this object.
 */
using UnityEngine;

public class Destructible : MonoBehaviour {

    public GameObject destroyedVersion;
    void OnMouseDown()
    {
        Instantiate(destroyedVersion ,transform.position , transform.rotation);
        Destroy(gameObject);
    }
}
