/*
 * Keeps eleven idle objects showing from Start. When a collider tagged "Player" or "EtcPlayer"
 * enters this trigger, it swaps them for their rotator counterparts.
 */
using UnityEngine;

public class SuttigeActivator : MonoBehaviour {

	public GameObject[] suttigeRotator;
    public GameObject[] suttigeIdle;
    public bool isCrate;
    
	void Start () {
        // Indices 0 through 10 are visited, so both arrays need at least eleven elements.
        for(int i = 0; i<=10; i++)
        {
            suttigeRotator[i].SetActive(false);
            suttigeIdle[i].SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    private void OnTriggerEnter(Collider other)
    {
        if ( other.CompareTag("Player") || other.CompareTag("EtcPlayer"))
        {
            for (int i = 0; i <= 10; i++)
            {
                suttigeRotator[i].SetActive(true);
                suttigeIdle[i].SetActive(false);
            }
        }
    }
}
