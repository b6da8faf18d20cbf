/*
 * Switches the player between two control modes on mouse input. Pressing either button enables
 * playerMovement and taggg and disables playersd. Releasing reverses this and clears the walk
 * animator flags.
 */
using UnityEngine;

public class MOUSS : MonoBehaviour
{
    public playerMovement pm;
    public playersd PD;
    public taggg    tg;

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        pm = GetComponent<playerMovement>();
        PD = GetComponent<playersd>();
        tg = GetComponent<taggg>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        // GetMouseButtonDown and GetMouseButtonUp are true only in the frame of the change, so the
        // mode flips once per press or release, and a press wins if both happen in the same frame.
        if (Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(0))
        {
            pm.enabled = true;
            PD.enabled = false;
            tg.enabled = true;
            anim.SetBool("#Walk", false);
            anim.SetBool("mou2", false);
            anim.SetBool("mou", true);
        }
        else if (Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(0))
        {
            pm.enabled = false;
            PD.enabled = true;
            tg.enabled = false;
            anim.SetBool("Walk", false);
            anim.SetBool("WalkA", false);
            anim.SetBool("WalkD", false);
            anim.SetBool("mou2", true);
            anim.SetBool("mou", false);
        }
    }
}
