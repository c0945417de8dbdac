/*
 * On a Fire1 press, spawns an active explosion copy at a marker and destroys the enemy.
 */
using UnityEngine;

public class BlastEnemy : MonoBehaviour {
	public GameObject aiEnemy;
	public GameObject explosion;
	public Transform explosion_instance;

	private void Start(){
		// Hides the template; only spawned clones are activated.
		explosion.SetActive (false);
	}

	private void Update(){
		if (Input.GetButtonDown("Fire1")){
			GameObject clone = Instantiate (explosion, explosion_instance.position, explosion_instance.rotation);
			clone.SetActive (true);
			Debug.Log ("Player fired");
			Destroy (aiEnemy);
		}
	}
}
