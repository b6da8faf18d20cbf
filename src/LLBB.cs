/*
 * Hides TTGT while a "balll" object is inside this trigger and shows it again once the ball
 * leaves.
 */
using UnityEngine;
using UnityEngine.PlayerLoop;

public class LLBB : MonoBehaviour
{
    public GameObject TTGT;

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("balll"))
        {
            TTGT.SetActive(false);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("balll"))
        {
            TTGT.SetActive(true);
        }
    }
}
