/*
 * Plays the shot sound and kicks the ball toward ki when it enters a KIK trigger.
 */
using UnityEngine;

public class footballkik : MonoBehaviour
{
    public Transform ki;
    public AudioSource shot;
    // Start is called before the first frame update
    void Start()
    {
        shot.Stop();
    }

    void OnTriggerEnter(Collider other)
    {
        
        if (other.CompareTag("KIK"))
        {

            shot.Play();
              
            // Integer Range excludes 4, so force is 2 or 3 and is never zero.
            int force = Random.Range(2,4);
            Debug.Log(force);
            Vector3 direction = (ki.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(direction*force,ForceMode.Impulse);
        }
        
    }
}
