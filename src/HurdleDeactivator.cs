/*
 * When the player enters this trigger, it destroys the hurdle object and recolours this object's
 * material to activatorColor.
 */
using UnityEngine;

public class HurdleDeactivator : MonoBehaviour
{
    public GameObject hurdle;
    public Renderer hurdleRend;
    public Color activatorColor;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Inspector value with this object's own Renderer.
        hurdleRend = GetComponent<Renderer>();
    }

  private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            Debug.Log("Player entered Hurdle Deactivator");
            Destroy(hurdle);
            hurdleRend.material.color = activatorColor;
        }
    }
}
