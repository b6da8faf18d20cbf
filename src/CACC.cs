/*
 * Hides BALL while a collider tagged ENB is inside this trigger, and shows it again when that
 * collider leaves.
 */
using UnityEngine;
using UnityEngine.AI;

public class CACC : MonoBehaviour
{
    public GameObject BALL;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("ENB"))
        {
            BALL.SetActive(false);
        }
    }
    /// <summary>
    /// Repeats the hide on each physics step, so BALL stays hidden even if something else shows it
    /// meanwhile.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("ENB"))
        {
            BALL.SetActive(false);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("ENB"))
        {
            BALL.SetActive(true);
        }
    }
}
