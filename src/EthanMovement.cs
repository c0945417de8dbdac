/*
 * Reads keyboard axes and two on-screen joysticks each frame, and moves the Aj object in its local
 * space. Aj moves forward at moveSpeed while the move joystick has input. Sideways moves are a
 * fixed 3 units per second, with the side picked by the side joystick's posx.
 */
using UnityEngine;

public class EthanMovement : MonoBehaviour
{
    public testForPLayerMove moveJoystic;
    public TestForSideMove sideMoveJoystick;
    Transform camTransfrom;
    public GameObject Aj;
    Rigidbody controller;
    public float moveSpeed = 10f;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a camera tagged MainCamera at start, or Camera.main returns null.
        camTransfrom = Camera.main.transform;
        controller = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 direction = Vector3.zero;
        direction.x = Input.GetAxis("Horizontal");
        direction.z = Input.GetAxis("Vertical");

        if(direction.magnitude>1)
        {
            direction.Normalize();
        }

        if(moveJoystic.InputDirection != Vector3.zero)
        {
            direction = moveJoystic.InputDirection;
            Aj.transform.Translate(Vector3.forward *Time.deltaTime * moveSpeed);
          
        }

        if(sideMoveJoystick.InputDirection != Vector3.zero)
        {
            // A posx from 0 to 1 inclusive moves neither way; for example, 0.5 causes no sideways
            // move.
            if(sideMoveJoystick.posx > 1)
            {
                Aj.transform.Translate(Vector3.right * Time.deltaTime * 3);
            }
            if(sideMoveJoystick.posx < 0)
            {
                Aj.transform.Translate(Vector3.left * Time.deltaTime * 3);
                Debug.Log("Value of POS x :" + sideMoveJoystick.posx);
            }   
        }
    }
}
