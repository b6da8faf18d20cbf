/*
 * Sets the linked NavMeshAgent's speed from trigger tags: 4.35 inside an SPE trigger, and zero on
 * entering or staying in an ofSPE trigger.
 */
using UnityEngine;
using UnityEngine.AI;

public class BOOXFR : MonoBehaviour
{
    public NavMeshAgent SS;
    private void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("SPE"))
        {
            SS.speed = 4.35f;
        }
        if(other.CompareTag("ofSPE"))
        {
            SS.speed = 0;
        }
    }
    /// <summary>
    /// Overwrites whatever speed the trigger callbacks set, every frame.
    /// </summary>
    private void Update()
    {
        SS.speed = 4.35f;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("ofSPE"))
        {
            SS.speed = 0;
        }
    }
}
