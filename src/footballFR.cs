/*
 * Kicks the ball toward FR with an impulse of 0 to 2 when it enters an FRSH trigger. While it
 * stays inside an FRSHOOT trigger, it adds 0.7 toward FR on each physics step. No sound plays
 * here.
 */
using UnityEngine;

public class footballFR : MonoBehaviour
{
    public Transform FR;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("FRSH"))
        {
            
            int force = Random.Range(0,3);
            Debug.Log(force);
            Vector3 direction = (FR.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(direction*force,ForceMode.Impulse);
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("FRSHOOT"))
        {
            Vector3 direction = (FR.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(direction*0.7f,ForceMode.Impulse);
        }
        
    }
}
