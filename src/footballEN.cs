/*
 * Plays the shot sound and kicks the ball toward TTG with an impulse of 0, 1 or 2 when it enters
 * an MKMK trigger. While it stays inside an eenSHOOT trigger, it adds 0.7 toward TTG on each
 * physics step.
 */
using UnityEngine;

public class footballEN : MonoBehaviour
{
    public Transform TTG;
    public AudioSource shot;
    void Start()
    {
        shot.Stop();
    }

    void Update()
    {
        
    }

           void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MKMK")){

            shot.Play();
            int force = Random.Range(0,3);
            Debug.Log(force);
            Vector3 direction = (TTG.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(direction*force,ForceMode.Impulse);
        }

    }


           void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("eenSHOOT"))
        {
            Vector3 direction = (TTG.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(direction*0.7f,ForceMode.Impulse);
        }
        

    }
}
