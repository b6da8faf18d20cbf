using UnityEngine;

public class CN : MonoBehaviour
{
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("HH"))
        {
            // The flag is only ever set true here, and nothing in this class clears it.
            anim.SetBool("AN", true);
        }
    }
}
