/*
 * Pushes the ball with impulses toward one of two targets, chosen by the trigger's tag: TAGG for
 * SHM and SHOOT, enTAGG for enSHM and enSHOOT. Entering a trigger gives one kick of random
 * strength. Staying inside a trigger pushes again on each physics step. Update also keeps PPlayer
 * placed on PR every frame.
 */
using UnityEngine;

public class football : MonoBehaviour
{
    public GameObject PPlayer;
    public GameObject PR;
    public Transform TAGG;
    public float FOR;
    public Transform enTAGG;
    public AudioSource shot;


    void Start()
    {
        shot.Stop();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag ("SHM")){
            shot.Play();

            // Integer Range excludes the top value, so force is 1, 2 or 3.
            int force = Random.Range(1,4);
            Debug.Log(force);
            // Direction is normalized so only force sets the strength; a ball at TAGG's position
            // gives a zero vector and no force.
            Vector3 direction = (TAGG.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(direction*force,ForceMode.Impulse);
        }

         if(other.CompareTag("enSHM")){
            // Force here is 0, 1 or 2, and a roll of 0 adds no push.
            int force = Random.Range(0,3);
            Debug.Log(force);
            Vector3 direction = (enTAGG.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(direction*force,ForceMode.Impulse);

            
        }
    }

           void OnTriggerStay(Collider other)
    {
        if (other.CompareTag ("SHOOT")){
           
            Vector3 direction = (TAGG.position - transform.position).normalized;
            // Stay repeats each physics step, so with FOR at 2, five steps inside the trigger add
            // an impulse of 10.
            GetComponent<Rigidbody>().AddForce(direction*FOR,ForceMode.Impulse);
        }
         if (other.CompareTag ("enSHOOT")){

            Vector3 direction = (enTAGG.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(direction*1f,ForceMode.Impulse);
        }

    }
    void Update(){
        PPlayer.transform.position=PR.transform.position;
    }
}
