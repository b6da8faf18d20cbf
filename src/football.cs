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

    /// <summary>
    /// Random.Range with ints excludes the top value, so a player hit gives impulse 1 to 3 and an
    /// enemy hit 0 to 2, with 0 giving no push.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag ("SHM")){
            shot.Play();

            int f = Random.Range(1,4);
            Debug.Log(f);
            float a = 1;
            // Direction is normalized so only f sets the strength; a ball at TAGG's position gives
            // a zero vector and no force.
            Vector3 d1 = (TAGG.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(d1*f*a,ForceMode.Impulse);
        }

         if(other.CompareTag("enSHM")){
            int f = Random.Range(0,3);
            Debug.Log(f);
            float a = 1;
            Vector3 d1 = (enTAGG.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(d1*f*a,ForceMode.Impulse);

            
        }
    }

           /// <summary>
           /// Applies an impulse every physics step while inside the trigger, so force builds with
           /// the time spent in contact.
           /// </summary>
           void OnTriggerStay(Collider other)
    {
        if (other.CompareTag ("SHOOT")){
           
            Vector3 d1 = (TAGG.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(d1*FOR,ForceMode.Impulse);
        }
         if (other.CompareTag ("enSHOOT")){

            Vector3 d1 = (enTAGG.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(d1*1f,ForceMode.Impulse);
        }

    }
    /// <summary>
    /// Keeps PPlayer glued to PR each frame, overriding any other movement of it.
    /// </summary>
    void Update(){
        PPlayer.transform.position=PR.transform.position;
    }
}
