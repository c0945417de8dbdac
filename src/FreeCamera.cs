/*
 * Orbits the camera around lookAt at a fixed distance of 5 units. Update adds joystick input to
 * the yaw and pitch angles. LateUpdate then places and aims the camera after the frame's other
 * movement.
 */
using UnityEngine;

public class FreeCamera : MonoBehaviour
{
    public VirtualJoyStick cameraJoyStick;
    public Transform lookAt;
    float distance = 5.0f;
    float currentX = 0f;
    float currentY = 0f;
    float sensitivityX = 0.5f;
    float sensitivityY = 0.5f;
    // Start is called before the first frame update
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        currentX += cameraJoyStick.InputDirection.x * sensitivityX;
        currentY += cameraJoyStick.InputDirection.z * sensitivityY;
      
    }

    private void LateUpdate()
    {

        // The offset points back along z, so zero angles put the camera 5 units behind lookAt.
        Vector3 Dir = new Vector3(0, 0, -distance);
        Quaternion rotation = Quaternion.Euler(currentY, currentX, 0);
        transform.position = lookAt.position + rotation * Dir;

        transform.LookAt(lookAt);
    }
}
