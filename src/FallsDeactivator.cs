/*
 * Shows the objectsToRemoved set and hides objectsToAdded at start, then swaps them when the
 * player enters the trigger. Both loops run i from 0 through 10, so each array needs at least
 * eleven entries.
 */
using UnityEngine;

public class FallsDeactivator : MonoBehaviour
{
    public GameObject[] objectsToRemoved;
    public GameObject[] objectsToAdded; 
    public float timer;
    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i <=10; i++)
        {
           objectsToRemoved[i].SetActive(true);
            objectsToAdded[i].SetActive(false);

        }
       

    }

  private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            Debug.Log("Player turn offd the falls ");
            for (int i = 0; i <= 10; i++)
            {
                objectsToRemoved[i].SetActive(false);
                objectsToAdded[i].SetActive(true);

            }
        }
    }
}
