using UnityEngine;

public class moucam : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Down takes precedence; on a frame with both a press and a release only the press is
        // handled.
        if (Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(0))
        {
            anim.SetBool("mou2",false); 
            anim.SetBool("mou",true);
        }
        else if(Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp (0))
        {
            anim.SetBool("mou2",true); 
            anim.SetBool("mou",false);
        }
    }
}
