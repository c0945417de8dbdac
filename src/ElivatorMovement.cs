/*
 * Moves a lift's rigidbody in a straight line toward endPoint after the player enters its trigger,
 * and stops it at endPoint's height. The trigger sets a normalized direction, and FixedUpdate
 * steps along it while toAndFro is false. Before the player enters, direction is zero, so the lift
 * stays still.
 */
using UnityEngine;

public class ElivatorMovement : MonoBehaviour
{

    public Transform startPoint;
    public Transform endPoint;
    private Transform destination;
       
    public float elivatorSpeed;
    public Rigidbody rb;
    public Vector3 StartSize;
    public Vector3 EndSize;

    private Vector3 direction;

    public bool toAndFro;
    // Start is called before the first frame update

    [SerializeField]
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
   {
        if (toAndFro != true)
        {
            // Each physics step moves elivatorSpeed times deltaTime units along direction.
            rb.MovePosition(rb.position + direction * elivatorSpeed * Time.deltaTime);
        }
   }

    private void Update()
    {
        // Sets toAndFro once the lift has reached the end point's height. After that
        // FixedUpdate stops moving it.
        if(rb.transform.position.y >= endPoint.transform.position.y)
        {
            Debug.Log("hey end point reached");
            toAndFro = true;
        }
    }

    /// <summary>
    /// Editor-only gizmos draw a green box at the start point and a red box at the end point, sized
    /// by StartSize and EndSize.
    /// </summary>
    private void OnDrawGizmos()
    {
        // source GIZMOS
        Gizmos.color = Color.green;
        Gizmos.DrawWireCube(startPoint.position, StartSize);

        // destination GIZMOS

        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(endPoint.position, EndSize);
    }

    void SetDestination(Transform dest)
    {
        destination = dest ;
        // Direction is measured once, from the lift's position when the player enters; for
        // example, start (0,0,0) and end (0,10,0) give (0,1,0).
        direction = (destination.position - rb.position).normalized;
      
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Player EnterEd Lift");
            SetDestination(endPoint);
        }
    }

}
