/*
 * On each frame, copies the Horizontal and Vertical input axes into the animator's "h" and "v"
 * floats.
 */
using UnityEngine;

public class rb : MonoBehaviour
{

    public Animator animator;

    void Update()
    {

        animator.SetFloat("h", Input.GetAxis("Horizontal"));
        animator.SetFloat("v", Input.GetAxis("Vertical"));
    }

}
