/*
 * Pushes a ball toward the TTG target: a random impulse when it enters a "MKMK" trigger and a
 * small steady push while it stays inside an "eenSHOOT" trigger.
 */
using UnityEngine;

public class FOOTBALLENN : MonoBehaviour
{
    public Transform TTG;

    public AudioSource shot;
    // Start is called before the first frame update
    void Start()
    {
        shot.Stop();
    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MKMK"))
        {
            shot.Play();
            // Integer Random.Range excludes its maximum, so force is 0, 1 or 2, and 0 gives no
            // push.
            int force = Random.Range(0, 3);
            Debug.Log(force);
            Vector3 direction = (TTG.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(direction * force, ForceMode.Impulse);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("eenSHOOT"))
        {
            Vector3 direction = (TTG.position - transform.position).normalized;
            // The 0.7 impulse is added on every physics step the overlap lasts.
            GetComponent<Rigidbody>().AddForce(direction * 0.7f, ForceMode.Impulse);
        }
    }
}
