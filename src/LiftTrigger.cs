/*
 * Sets the attached Animator's isUp bool to true once a collider tagged Player enters this
 * object's trigger.
 */
using UnityEngine;

public class LiftTrigger : MonoBehaviour
{
    private Animator anim;
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag =="Player")
        {
            anim.SetBool("isUp", true);
            Debug.Log("Player is on lift");
        }

    }
}
