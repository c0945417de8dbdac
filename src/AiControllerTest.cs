/*
 * Each physics step moves the Rigidbody forward, about one unit per second.
 */
using UnityEngine;

public class AiControllerTest : MonoBehaviour {
    public Rigidbody rb;
	
	private void Start(){
		rb = GetComponent<Rigidbody> ();

	} 

	private void FixedUpdate(){
		rb.MovePosition (transform.position + transform.forward * Time.deltaTime);
	}
}
