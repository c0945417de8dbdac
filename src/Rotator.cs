using UnityEngine;

public class Rotator : MonoBehaviour
{
    public int Rotaion_speed;
    public float x, y, z;
    
    // Update is called once per frame
    void Update()
    {
        // Scales the x, y, z axis rates by Rotaion_speed and frame time for frame-rate-independent
        // spinning.
        transform.Rotate((new Vector3(x, y, z)) * Time.deltaTime* Rotaion_speed);
    }
}
