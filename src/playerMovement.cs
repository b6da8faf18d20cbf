/*
 * Moves a CharacterController from the Horizontal and Vertical input axes and copies key and mouse
 * state into many Animator bools every frame. Update first works out and applies movement, then
 * runs a long chain of separate if/else blocks. Several blocks write the same parameter, so their
 * order decides the value the Animator keeps. The trigger callbacks change jump height and the
 * swim and hump flags while the character is inside, or leaves, colliders tagged "Sea" or "hump".
 * sss, ssa and gr change speed or gravity. The public speed, gravity and jump fields are shared by
 * Update and these callbacks.
 */
using UnityEngine;
public class playerMovement : MonoBehaviour
{

    public float speed = 2.0F;
    public float gravity = 20.0F;
    public  float jump = 5f;
    private Vector3 moveDirection = Vector3.zero;
    private CharacterStats stats;
    private Animator anim;
    private CharacterController controller;
    /// <summary>
    /// Caches the three components from this GameObject. Update and the trigger callbacks use anim
    /// and controller without null checks, so both must be on the same object.
    /// </summary>
    void Start()
    {
        anim = GetComponent<Animator>();
        controller = GetComponent<CharacterController>();
        stats = GetComponent<CharacterStats>();
    }
    void Update()
    {
        // Horizontal direction is rebuilt only while grounded. In the air, moveDirection keeps the
        // x and z it had when the character left the ground, so momentum carries through a jump
        // and the stick cannot steer it.
        if (controller.isGrounded)
        {
            // Axis values run from -1 to 1, so before scaling each component is at most 1. With
            // speed 2 and both axes at 1, the local vector is (2, 0, 2). TransformDirection then
            // turns it so that the local z axis points along the character's facing.
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection *= speed;
            moveDirection = transform.TransformDirection(moveDirection);
            if (Input.GetButton("Jump"))
            {
                // Builds the same horizontal vector as above and then sets the vertical part to
                // jump. While the character is in a "Sea" trigger, jump is 0, so this gives no
                // lift.
                moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
                moveDirection *= speed;
                moveDirection = transform.TransformDirection(moveDirection);
                moveDirection.y = jump;
            }

        }
        
        // Gravity is subtracted every frame, grounded or not. With gravity 20 and deltaTime 0.02,
        // y drops by 0.4 per frame. A jump of 5 therefore leaves y at 4.6 in its first frame and
        // moves the character up by about 0.092 that frame. On landing, the new Vector3 above sets
        // y back to 0.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
        
        // Walk and the other un-suffixed walk flags need a mouse button held as well as the key.
        // The "Z" blocks further down check keys alone.
        if (Input.GetKey(KeyCode.W) && (Input.GetMouseButton(0) || Input.GetMouseButton(1)))
        {
            anim.SetBool("Walk", true);
        }
        else
        {
            anim.SetBool("Walk", false);
        }
        

        // jumpW is only ever set true in Update. It is cleared only by OnTriggerStay or
        // OnTriggerExit on "hump" colliders.
        if (controller.isGrounded)
        {

            anim.SetBool("jumpW", true);
            anim.SetBool("jumpz", false);
        }
        else
        {

            anim.SetBool("jumpz", true);

        }
       // Only the last SetBool for a given name in this method survives the frame. The clears in
       // this block stick only for parameters that no later block sets again. WalkA, WalkD and
       // WalkS are re-evaluated below, so with W, A and a mouse button held, WalkA ends true
       // again.
       if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A) && (Input.GetMouseButton(0) || Input.GetMouseButton(1)))
        {
            anim.SetBool("WalkWA", true);
            anim.SetBool("Walk", false);
            anim.SetBool("WalkA", false);
            anim.SetBool("WalkWD", false);
            anim.SetBool("WalkD", false);
            anim.SetBool("WalkS", false);
            anim.SetBool("WalkSA", false);
            anim.SetBool("WalkDS", false);
        }
        else
        {
            anim.SetBool("WalkWA", false);
        }
     if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D) && (Input.GetMouseButton(0) || Input.GetMouseButton(1)))
        {
            anim.SetBool("WalkWD", true);
            anim.SetBool("Walk", false);
            anim.SetBool("WalkD", false);
        }
        else
        {
            anim.SetBool("WalkWD", false);
        }
      if (Input.GetKey(KeyCode.D) && (Input.GetMouseButton(0) || Input.GetMouseButton(1)))
        {
            anim.SetBool("WalkD", true);
        }
        else
        {
            anim.SetBool("WalkD", false);
        }
      if (Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S) && (Input.GetMouseButton(0) || Input.GetMouseButton(1)))
        {
            anim.SetBool("WalkDS", true);
            anim.SetBool("WalkD", false);
            anim.SetBool("WalkS", false);
        }
        else
        {
            anim.SetBool("WalkDS", false);
        }
      if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.S) && (Input.GetMouseButton(0) || Input.GetMouseButton(1)))
        {
            anim.SetBool("WalkSA", true);
            anim.SetBool("WalkS", false);
            anim.SetBool("WalkA", false);
        }
        else
        {
            anim.SetBool("WalkSA", false);
        }
       if (Input.GetKey(KeyCode.A) && (Input.GetMouseButton(0) || Input.GetMouseButton(1)))
        {
            anim.SetBool("WalkA", true);
        }
        else
        {
            anim.SetBool("WalkA", false);
        }
     if (Input.GetKey(KeyCode.S) && (Input.GetMouseButton(0) || Input.GetMouseButton(1)))
        {
            anim.SetBool("WalkS", true);
        }
        else
        {
            anim.SetBool("WalkS", false);
        }
     // Needs only W and LeftShift, with no mouse button. It clears WalkD and WalkA after their own
     // blocks have run, so while both keys are held those two end false.
     if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.LeftShift))
        {
            anim.SetBool("WalkSH", true);
            anim.SetBool("WalkD", false);
            anim.SetBool("WalkA", false);
        }
     else
        {
            anim.SetBool("WalkSH", false);
        }
      if (Input.GetKey(KeyCode.Z))
        {

            anim.SetBool("ak", true);
        }
        else
        {
            anim.SetBool("ak", false);

        }
      if (Input.GetKey(KeyCode.W))
        {

            anim.SetBool("WalkZ", true);
        }
        else
        {
            anim.SetBool("WalkZ", false);

        }
    // Same pattern as the mouse-gated chain above, using the "Z" parameter names. WalkAZ, WalkDZ
    // and WalkSZ are set again by the single-key blocks that follow.
    if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A))
        {
            anim.SetBool("WalkWAZ", true);
            anim.SetBool("WalkZ", false);
            anim.SetBool("WalkAZ", false);
            anim.SetBool("WalkWDZ", false);
            anim.SetBool("WalkDZ", false);
            anim.SetBool("WalkSZ", false);
            anim.SetBool("WalkSAZ", false);
            anim.SetBool("WalkDSZ", false);
        }
        else
        {
            anim.SetBool("WalkWAZ", false);
        }
        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D))
        {
            anim.SetBool("WalkWDZ", true);
            anim.SetBool("WalkZ", false);
            anim.SetBool("WalkDZ", false);
        }
        else
        {
            anim.SetBool("WalkWDZ", false);
        }
        if (Input.GetKey(KeyCode.D))
        {

            anim.SetBool("WalkDZ", true);
        }
        else
        {
            anim.SetBool("WalkDZ", false);
        }
        if (Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S))
        {
            anim.SetBool("WalkDSZ", true);
            anim.SetBool("WalkDZ", false);
            anim.SetBool("WalkSZ", false);
        }
        else
        {
            anim.SetBool("WalkDSZ", false);
        }
        if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.S))
        {
            anim.SetBool("WalkSAZ", true);
            anim.SetBool("WalkSZ", false);
            anim.SetBool("WalkAZ", false);
        }
        else
        {
            anim.SetBool("WalkSAZ", false);
        }
        if (Input.GetKey(KeyCode.A))
        {

            anim.SetBool("WalkAZ", true);
        }
        else
        {
            anim.SetBool("WalkAZ", false);
        }

        if (Input.GetKey(KeyCode.S))
        {

            anim.SetBool("WalkSZ", true);
        }
        else
        {
            anim.SetBool("WalkSZ", false);
        }
        if (Input.GetKey(KeyCode.Mouse0) || Input.GetKey(KeyCode.Mouse1))
        {

            anim.SetBool("GO", true);
        }
        else
        {
            anim.SetBool("GO", false);

        }
        if (Input.GetKey(KeyCode.C))
        {

            anim.SetBool("HA", true);
        }
        else
        {
            anim.SetBool("HA", false);

        }
        if (Input.GetKey(KeyCode.V))
        {

            anim.SetBool("XX", true);
        }
        else
        {
            anim.SetBool("XX", false);

        }

    }

    /// <summary>
    /// Runs on every physics step while overlapping any trigger. Inside "Sea", jump is forced to 0,
    /// which flattens the jump branch in Update, and simW or sim is chosen by whether W is held.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Sea"))
        {
            jump = 0f;
            anim.SetBool("WalkZ", false);

            if (Input.GetKey(KeyCode.W))
            {
                anim.SetBool("simW", true);
                anim.SetBool("sim", false);
                anim.SetBool("FFF", false);
            }
            else
            {
                anim.SetBool("simW", false);
                anim.SetBool("sim", true);
                anim.SetBool("FFF", false);
            }


        }
        if (other.CompareTag("hump"))
        { 
            anim.SetBool("hump", true);
            anim.SetBool("jumpz", false);
            anim.SetBool("humpZ", false);
           anim.SetBool("jumpW", false);
        }
        // This line is outside the tag checks, so humpZ is cleared on every stay step for any
        // trigger collider.
        anim.SetBool("humpZ", false);
    }
    /// <summary>
    /// Leaving "Sea" sets jump to 13, not back to the field's initial 5, so later jumps go higher
    /// than before entering. hump is cleared at the end on leaving any trigger.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {     
        if (other.CompareTag("Sea"))
        { jump =13f;
            anim.SetBool("FFF", true);
            anim.SetBool("sim", false);
            anim.SetBool("simW", false);
        }
        if (other.CompareTag("hump"))
        {
            anim.SetBool("hump", false);
            anim.SetBool("humpZ", true);
            anim.SetBool("jumpz", false);
            anim.SetBool("jumpW", false);

        }
        anim.SetBool("hump", false);
    }
    /// <summary>
    /// Sets speed to 1. Update reads speed only while grounded, so the change takes effect on the
    /// next grounded frame.
    /// </summary>
    void sss()
    {
        speed = 1f;
    }
   
    /// <summary>
    /// Sets speed to 4 under the same rule as sss.
    /// </summary>
    void ssa()
    {
        speed = 4f;
    }
  
  
    /// <summary>
    /// Lowers gravity to 16.5, which slows the per-frame fall to 0.33 at a deltaTime of 0.02. It
    /// also forces the animator into a state with jumpz, jumpW and FFF on and the hump and swim
    /// flags off.
    /// </summary>
    void gr()
    {
        gravity = 16.5f;
        anim.SetBool("jumpz", true);
        anim.SetBool("jumpW", true);
        anim.SetBool("hump", false);
        anim.SetBool("humpZ", false);
        anim.SetBool("FFF", true);
        anim.SetBool("sim", false);
        anim.SetBool("simW", false);

    }
  
}
