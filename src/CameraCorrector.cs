/*
 * Turns this object 90 degrees about its vertical axis once, at start.
 */
using UnityEngine;

public class CameraCorrector : MonoBehaviour
{
    void Start()
    {
        transform.Rotate(0, 90, 0);
    }
}
