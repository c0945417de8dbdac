using UnityEngine;

public class Shield_Distructor : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Destroys the object five seconds after it starts.
        Destroy(gameObject, 5);
	}
}
