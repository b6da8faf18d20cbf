/*
 * Controls a player from a DynamicJoystick and the keyboard, and hosts methods that change attack,
 * speed and visibility. Update first runs a camera-relative movement and rotation block, but only
 * while mo is true. It then runs keyboard-driven Animator flags on every frame. The other public
 * methods toggle GameObjects, spawn projectiles or change speed and rotationSpeed. speed, ySpeed
 * and KI are shared state: Update, jump, VIKI and the speed setters all write them, so whichever
 * runs last in a frame wins. GravityDisableRoutine uses KI as a lock on the special move for three
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playersd : MonoBehaviour
{
    public GameObject KKK;
    public GameObject BOXSH;
    [SerializeField] GameObject GM;
    [SerializeField] GameObject GA;

    [SerializeField] GameObject NAA;
    [SerializeField] GameObject ZXX;
    [SerializeField] GameObject nw;
    [SerializeField] GameObject HAED;
    public Transform DsF;
    public GameObject buletF;
    public ParticleSystem muzzleFlash;
    public float ss = 0.1f;
    public Transform Ds;
    public GameObject bulet;
    public GameObject player;
    [SerializeField] Transform cameraTransform;
    public float speed;
    public float rotationSpeed;
    private Animator anim;
    private CharacterController controller;
    private float ySpeed;
    private float originalStepOffset;
    public float jumpSpeed;
    private CharacterStats st;
    private EnemySK SK;
    public float DAM;
    public DynamicJoystick jo;
    /// <summary>
    /// Lock for the V / right-mouse move. GravityDisableRoutine clears it and sets it again after
    /// three seconds.
    /// </summary>
    public bool KI = true;
    /// <summary>
    /// When false, the whole joystick movement block is skipped. In that case ySpeed is not
    /// integrated in Update, and only the Animator flags below run.
    /// </summary>
    public bool mo ;
    public GameObject KIK;
    public AudioSource fa;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        controller = GetComponent<CharacterController>();
        // The controller's configured step height, saved so the grounded branch can put it back
        // after the airborne value of 1.
        originalStepOffset = controller.stepOffset;
        muzzleFlash.Stop();
        fa.Play();
    }

    // Update is called once per frame
    void Update()
    {
       
       if (mo == true)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            float hAxis = jo.Horizontal ;
            float vAxis = jo.Vertical ;
            Vector3 movementInput = new Vector3(hAxis, 0, vAxis);
            // The input length is clamped to 1 so diagonals are not faster. Joystick (1, 0, 1) has
            // magnitude about 1.41, which clamps to 1, so moveSpeed equals speed. Because this is
            // computed before the direction blocks below change speed, a new speed takes effect on
            // the next frame.
            float moveSpeed = Mathf.Clamp01(movementInput.magnitude) * this.speed;
            anim.SetFloat("RUNN", movementInput.magnitude);
            // Rotates the input by the camera's yaw so that stick-up means camera-forward. It is
            // then normalised, so the vector carries only direction and moveSpeed carries the
            // magnitude.
            movementInput = Quaternion.AngleAxis(cameraTransform.rotation.eulerAngles.y, Vector3.up) * movementInput;
            movementInput.Normalize();
            // ySpeed builds up under gravity while airborne. When grounded it is held at -2, so
            // Move keeps pressing down and the controller stays grounded. If Jump is pressed on
            // that frame, jumpSpeed replaces it.
            ySpeed += Physics.gravity.y * Time.deltaTime;
            if (controller.isGrounded)
            {
                controller.stepOffset = originalStepOffset;
                ySpeed = -2f;
                if (Input.GetButtonDown("Jump"))
                {
                    ySpeed = jumpSpeed;
                }
            }
            else
            {
                controller.stepOffset = 1;
            }

            // Each direction block sets speed to 3.5 while its axis is deflected. Any stick input
            // therefore overrides the values set by ssppDown, onhead, ofhead, SSTB or OFSSTB from
            // the next frame on. The W key also enters this first block.
            if (jo.Vertical > 0 || Input.GetKey(KeyCode.W))
            {
                anim.SetBool("WalkW", true);
                anim.SetBool("WalkD", false);
                anim.SetBool("WalkS", false);
                anim.SetBool("WalkA", false);
                speed = 3.5f;
            }
            else
            {
                anim.SetBool("WalkW", false);
                anim.SetBool("Run", false);
            }
            if (jo.Vertical < 0)
            {
                anim.SetBool("WalkS", true);
                anim.SetBool("WalkW", false);
                anim.SetBool("WalkD", false);
                anim.SetBool("WalkA", false);
                speed = 3.5f;
            }
            else
            {
                anim.SetBool("WalkS", false);
                anim.SetBool("Run", false);
            }
            if (jo.Horizontal > 0)
            {
                anim.SetBool("WalkD", true);
                anim.SetBool("WalkS", false);
                anim.SetBool("WalkA", false);
                anim.SetBool("WalkW", false);
                speed = 3.5f;
            }
            else
            {
                anim.SetBool("WalkD", false);
                anim.SetBool("Run", false);
            }
            if (jo.Horizontal < 0)
            {
                anim.SetBool("WalkA", true);
                anim.SetBool("WalkS", false);
                anim.SetBool("WalkD", false);
                anim.SetBool("WalkW", false);
                speed = 3.5f;
            }
            else
            {
                anim.SetBool("WalkA", false);
                anim.SetBool("Run", false);
            }
            if (jo.Horizontal < 0 && jo.Vertical > 0)
            {
                anim.SetBool("WalkWA", true);

                anim.SetBool("Walk", false);
            }
      else
            {
                anim.SetBool("WalkWA", false);
            }
            // Horizontal and vertical parts are combined and scaled by deltaTime. With moveSpeed
            // 3.5, ySpeed -2 and deltaTime 0.02, a full-forward frame moves 0.07 along the
            // camera-forward direction and 0.04 down.
            Vector3 velocity = movementInput * moveSpeed + new Vector3(0, ySpeed, 0);
            
            controller.Move(velocity * Time.deltaTime);

            // Facing is kept when there is no input. The turn is capped at rotationSpeed degrees
            // per second, for example 540 × 0.02 = 10.8 degrees per frame.
            if (movementInput != Vector3.zero)
            {
                Quaternion toRotation = Quaternion.LookRotation(movementInput, Vector3.up);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, toRotation, rotationSpeed * Time.deltaTime);
            }
            if (controller.isGrounded)
            {

                anim.SetBool("jumpW", true);
                anim.SetBool("jumpz", false);
                anim.SetBool("RUN", true);
                anim.SetFloat("RUNN", movementInput.magnitude * speed);
            }
            else
            {

                anim.SetBool("jumpz", true);

            }
        }

        // From here on the code runs whether or not mo is true, so keyboard animation flags work
        // in both modes.
        if (Input.GetKey("w") || Input.GetKey("d") || Input.GetKey("s") || Input.GetKey("a"))
        {

            anim.SetBool("#Walk", true);
        }
        else
        {
            anim.SetBool("#Walk", false);
        }


       if (Input.GetKey(KeyCode.Space))
        {
            anim.SetBool("jump", true);
        }
        else
        {
            anim.SetBool("jump", false);

        }
        
        
        if (controller.isGrounded)
        {
            anim.SetBool("jumpW", true);
            anim.SetBool("jumpz", false);
            anim.SetBool("RUN", true);


        }
        else
        {

            anim.SetBool("jumpz", true);

        }

        // BOXSH is hidden whenever neither C nor the left mouse button is held. SHO shows it
        // again.
        if (Input.GetKey("c") || Input.GetKey(KeyCode.Mouse0)  )
        {
            anim.SetBool("C", true);
        }
        else
        {
            BOXSH.SetActive(false);
            anim.SetBool("C", false);

        }
       // GetKeyDown fires once per press. GravityDisableRoutine turns KI off at once, so repeated
       // presses in the next three seconds are ignored.
       if (KI == true)
        {
            if (Input.GetKeyDown("v") ||Input.GetKeyDown(KeyCode.Mouse1) )
            {
                StartCoroutine(GravityDisableRoutine());
                anim.SetTrigger("si");
                jump();
            }
        }


        if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.D))
        {
            anim.SetBool("RUN", false);

        }
        if (Input.GetKey("v"))
        {
            anim.SetBool("CA", true);
        }
        else
        {
            anim.SetBool("CA", false);

        }
     

          if (Input.GetKey("z"))
        {
            anim.SetBool("ZZ", true);
        }
        else
        {
            anim.SetBool("ZZ", false);

        }
        if (Input.GetKey("x"))
        {
            anim.SetBool("X", true);
        }
        else
        {
            anim.SetBool("X", false);

        }
    }
    /// <summary>
    /// Locks the cursor when the window gains focus. While mo is true, Update unlocks it again
    /// every frame.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
        }
    }


    /// <summary>
    /// transform.Find looks for a direct child named "Collider". Its BoxCollider is enabled and
    /// HideCollider turns it off 0.5 scaled seconds later. The bullet takes its rotation from
    /// player, not from this object.
    /// </summary>
    public void DoAttack()
    {
        transform.Find("Collider").GetComponent<BoxCollider>().enabled = true;
        StartCoroutine(HideCollider());
        Instantiate(bulet, Ds.position, player.transform.rotation);
        muzzleFlash.Play();
    }  
    /// <summary>
    /// Shows KKK and blocks the V / right-mouse move for three scaled seconds. VIKI starts this
    /// without checking KI. If two instances overlap, the first to finish hides KKK and sets KI
    /// back to true.
    /// </summary>
    public IEnumerator GravityDisableRoutine()
    {
        KI = false;        
        KKK.SetActive(true);
        yield return new WaitForSeconds(3f);
        KKK.SetActive(false);
        KI = true;

    }
    public void OAttack()
    {
        transform.Find("Collider").GetComponent<BoxCollider>().enabled = true;
        StartCoroutine(HideCollider());


    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the collider stays enabled
    /// until time resumes.
    /// </summary>
    IEnumerator HideCollider()
    {
        yield return new WaitForSeconds(0.5f);
        transform.Find("Collider").GetComponent<BoxCollider>().enabled = false;
    }
    
    /// <summary>
    /// N and NW show one of NAA and nw and hide the other.
    /// </summary>
    public void N()
    {
        NAA.SetActive (true);
        nw.SetActive(false);


    }
    public void NW()
    {
        nw.SetActive(true);
        NAA.SetActive(false);


    }
    public void ASS()
    {
        ZXX.SetActive(true);


    }
    /// <summary>
    /// Like ASS, but also spawns buletF at DsF and plays the same muzzle flash that DoAttack uses.
    /// </summary>
    public void SDD()
    {
        ZXX.SetActive(true);
        Instantiate(buletF, DsF.position, player.transform.rotation);
        muzzleFlash.Play();


    }
    /// <summary>
    /// P and Q show one of GM and GA and hide the other.
    /// </summary>
    public void P()
    {
        GM.SetActive(true);
        GA.SetActive(false);


    }
    public void Q()
    {
        GM.SetActive(false);
        GA.SetActive(true);


    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("ED"))
        {
            anim.SetTrigger("DAM");
        }
    }

    public void onhead()
    {
        speed = 0.67f;

    }

    public void ofhead()
    {
        speed = 4.67f;
    }
    public void SHO()
    {
        BOXSH.SetActive(true);

    }
    /// <summary>
    /// Slows both movement and turning. OFSSTB restores 4.67 and 540.
    /// </summary>
    public void SSTB()
    {
        speed = 0.3f;
        rotationSpeed = 50;

    }
    public void OFSSTB()
    {
        speed = 4.67f;
        rotationSpeed = 540;
    }
    public void ani()
    {
        anim.SetBool("RUN", true);

    }
    /// <summary>
    /// The assignment inside the SetFloat call sets the speed field to 0 and passes 0 to RUNN.
    /// jump() runs first, so its one Move still uses the previous speed.
    /// </summary>
    public void VIKI()
    {
        jump();
        anim.SetTrigger("si");
        anim.SetFloat("RUNN", speed = 0f);
        StartCoroutine(GravityDisableRoutine());

    }
    /// <summary>
    /// When grounded, ySpeed always ends as jumpSpeed because the -2 is overwritten immediately.
    /// </summary>
    public void jump()
    {
        // Repeats one frame of the movement block and makes a single Move call. When mo is false,
        // nothing else integrates ySpeed afterwards, so the jump is this one displacement.
        float hAxis = jo.Horizontal;
        float vAxis = jo.Vertical;
        Vector3 movementInput = new Vector3(hAxis, 0, vAxis);
        float moveSpeed = Mathf.Clamp01(movementInput.magnitude) * this.speed;
        anim.SetFloat("RUNN", movementInput.magnitude);
        movementInput = Quaternion.AngleAxis(cameraTransform.rotation.eulerAngles.y, Vector3.up) * movementInput;
        movementInput.Normalize();
        ySpeed += Physics.gravity.y * Time.deltaTime;
        if (controller.isGrounded)
        {
            controller.stepOffset = originalStepOffset;
            ySpeed = -2f;

            ySpeed = jumpSpeed;
        }
        else
        {
            controller.stepOffset = 1;
        }


        Vector3 velocity = movementInput * moveSpeed + new Vector3(0, ySpeed, 0);

        controller.Move(velocity * Time.deltaTime);

    }
    public void shoo()
    {
        anim.SetBool("C", true);
    }
    public void ofshoo()
    {
        anim.SetBool("C", false);

    }
    public void KIKK()
    {
        KIK.SetActive(true);
    }
    public void ofKIKK()
    {
        KIK.SetActive(false);
    }
    /// <summary>
    /// Sets speed to 5. Any stick deflection resets it to 3.5 on the next Update while mo is true.
    /// </summary>
    public void ssppDown()
    {
        anim.SetBool("Run", true);
        speed = 5f;
    }
    public void ssppUp()
    {
        anim.SetBool("Run", false);
    }




}
