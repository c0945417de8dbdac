/*
 * Each frame, reads the Horizontal and Vertical input axes, caps their length at 1, turns them
 * into the camera's space and pushes the player Rigidbody with a force 15 times that vector.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerMoveWithArrow : MonoBehaviour
{
    public Button forward;
    public Button Backward;
    public Button left;
    public Button right;
    public Rigidbody player;
    public PlayerMovement other;
    public Transform camTransfrom;
    public Vector3 Direction,rotateDir;
    void Start()
    {
    }

    public void Update()
    {
        Vector3 movement = Vector3.zero;
        movement.x = Input.GetAxis("Horizontal");
        movement.z = Input.GetAxis("Vertical");
        if (movement.magnitude > 1)
        {
            movement.Normalize();
        }
        Vector3 dir = camTransfrom.TransformDirection(movement);
        // Rescaling keeps the camera's rotation from changing the strength, so full diagonal input
        // still gives a force of 15.
        dir = dir.normalized * movement.magnitude;
        player.AddForce(dir * 15);
    }

    public void MoveForward()
    {
        Debug.Log("Forward is pressed");
    }
}
