using UnityEngine;

public class GateRotator : MonoBehaviour
{
    public GameObject gate;
    public float  rotHorizontal;
    public float rotSpeed = 10;
   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Tilts about the x axis at up to 1 degree per second from horizontal input. Update also spins
    /// about the up axis at rotSpeed degrees per second.
    /// </summary>
    private void FixedUpdate()
    {
        rotHorizontal = Input.GetAxis("Horizontal");
       
        var rot = new Vector3(rotHorizontal, 0, 0);
        gate.transform.Rotate(rot * Time.deltaTime);

    }
    // Update is called once per frame
    void Update()
    {
        gate.transform.Rotate(Vector3.up * Time.deltaTime * rotSpeed);
    }
}
