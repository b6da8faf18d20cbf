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

    /// <summary>
    /// Kick roll is 2 or 3, since the int upper bound is exclusive, so a kick always moves the
    /// ball.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        
        if (other.CompareTag("KIK"))
        {

            shot.Play();
              
            int f = Random.Range(2,4);
            Debug.Log(f);
            float a = 1;
            Vector3 d1 = (ki.position - transform.position).normalized;
            GetComponent<Rigidbody>().AddForce(d1*f*a,ForceMode.Impulse);
        }
        
    }
}
