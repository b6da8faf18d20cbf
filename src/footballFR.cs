using UnityEngine;

public class footballFR : MonoBehaviour
{
    public Transform FR;

    /// <summary>
    /// Random force of 0 to 2 toward FR; a roll of 0 leaves the ball unmoved.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("FRSH"))
        {
            
            int f = Random.Range(0,3);
            Debug.Log(f);
            float a = 1;
            Vector3 d1 = (FR.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(d1*f*a,ForceMode.Impulse);
        }
    }
    /// <summary>
    /// Continuous 0.7 impulse per physics step while the ball stays inside the trigger.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("FRSHOOT"))
        {
            Vector3 d1 = (FR.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(d1*0.7f,ForceMode.Impulse);
        }
        
    }
}
