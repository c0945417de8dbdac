using UnityEngine;

/// <summary>
/// Both arrays must hold at least 10 entries. Only indices 0 to 9 are switched.
/// </summary>
public class CrateActivator : MonoBehaviour
{
    public GameObject[] idleObjects;
    public GameObject[] RotatingObjects;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < 10; i++)
        {
            idleObjects[i].SetActive(true);
            RotatingObjects[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        // A crate entering swaps every idle object for its rotating counterpart.
        if (other.CompareTag("Crate"))
        {
            for (int i = 0; i < 10; i++)
            {
                idleObjects[i].SetActive(false);
                RotatingObjects[i].SetActive(true);
            }
        }
    }
}
