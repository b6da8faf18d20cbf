/*
 * Moves a player body through a CharacterController. While mo is true, Update turns joystick input
 * by the camera's yaw, adds gravity and jumps, then moves and turns the body. The rest of Update
 * copies keyboard and mouse state into Animator parameters. The public methods switch objects,
 * speed and animator flags, so speed is shared state that they set and that Update resets to 2.5
 * when the stick is idle. Coroutines time the attack collider and the kick object KKK, and KI
 * blocks a new key or mouse kick while KKK is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class hormove : MonoBehaviour
{
    public GameObject hoor;
    public GameObject KKK;
    public GameObject BOXSH;
    [SerializeField]
    GameObject GM,GA,NAA,ZXX,nw,HAED;
    public Transform DsF;
    public GameObject buletF;
    public ParticleSystem muzzleFlash;
    public Transform Ds;
    public GameObject bulet;
    [SerializeField] Transform cameraTransform;
    public GameObject player;
    
    public float speed;
    public float rotationSpeed;

    
    Animator anim;
    CharacterController controller;
    /// <summary>
    /// Vertical velocity is kept between frames, so gravity builds up while airborne and a jump
    /// keeps rising.
    /// </summary>
    float ySpeed;
     /// <summary>
     /// Start saves the controller's stepOffset. It is restored whenever the body is grounded and
     /// replaced by 1 in the air.
     /// </summary>
     float originalStepOffset ;
     public float jumpSpeed;
     CharacterStats st;
    EnemySK SK;
    public float ss = 0.1f;
    public float DAM;
    public DynamicJoystick jo;
    public bool mo = false;
    public GameObject KIK;
    /// <summary>
    /// True when a new kick may start; GravityDisableRoutine clears it for three seconds.
    /// </summary>
    public bool KI = true;
    public AudioSource fa;

    void Start()
    {
        anim = GetComponent<Animator> ();
        controller = GetComponent<CharacterController>();
        originalStepOffset = controller.stepOffset;
        muzzleFlash.Stop();
        fa.Play();
        
    }

    void Update()
    {


        // Unlocks and shows the cursor every frame in this mode, undoing the lock that
        // OnApplicationFocus sets.
        if (mo==true)
        {
            Cursor.lockState = CursorLockMode.None ;
            Cursor.visible = true;

            float hAxis = jo.Horizontal;
            float vAxis = jo.Vertical;

            Vector3 movementInput = new Vector3 (hAxis,0,vAxis);
            // Stick tilt scales speed, capped at 1: input (0.3, 0, 0.4) has magnitude 0.5, so with
            // speed 2.5, moveSpeed is 1.25.
            float moveSpeed = Mathf.Clamp01 (movementInput.magnitude)* speed;
            anim.SetFloat("RUNN", movementInput.magnitude);
            // Turns the input about the vertical axis by the camera's yaw, so pushing up moves
            // toward where the camera faces. Normalizing then keeps only the direction, because
            // tilt is already in moveSpeed, and a zero vector stays zero.
            movementInput = Quaternion.AngleAxis (cameraTransform.rotation.eulerAngles.y, Vector3.up)*movementInput; 
            movementInput.Normalize();
            ySpeed += Physics.gravity.y * Time.deltaTime;
            if(controller.isGrounded)
            {
                controller.stepOffset = originalStepOffset;
                // Set to -2 rather than 0, so the next Move still presses into the ground and the
                // controller keeps reporting contact.
                ySpeed = -2;
     


    
                    if (Input.GetButtonDown("Jump"))
                    {
                        ySpeed = jumpSpeed;
                    }
                           }
                else // not grounded 
                {
                    controller.stepOffset = 1f;
                }

        // Only an idle stick (and W up) resets speed to 2.5, so a sprint from ssppDown lasts while
        // the stick is pushed.
        if (jo.Vertical > 0f || Input.GetKey(KeyCode.W)){hoor.SetActive(true);}
        else if (jo.Vertical < 0f){hoor.SetActive(true);}
        else if (jo.Horizontal > 0f){hoor.SetActive(true);}
        else if (jo.Horizontal < 0f){hoor.SetActive(true);}
        else {anim.SetBool("Run", false); speed = 2.5f;}


            // Move takes a displacement, so the combined velocity is scaled by the frame time.
            Vector3 velocity = movementInput*moveSpeed + new Vector3(0,ySpeed,0);
            controller.Move (velocity * Time.deltaTime);

            

            // rotaion
            if (movementInput != Vector3.zero)
            {   
                Quaternion toRotation = Quaternion.LookRotation(movementInput,Vector3.up);
                // RotateTowards turns at most rotationSpeed degrees per second: 540 at 60 frames
                // per second allows 9 degrees per frame.
                transform.rotation = Quaternion.RotateTowards(transform.rotation , toRotation , rotationSpeed * Time.deltaTime);
                
            }
            if (controller.isGrounded)
            {
                anim.SetBool("jumpW", true);
                anim.SetBool("jumpz", false);
                anim.SetBool("RUN", true);
                // Replaces the RUNN value set above. After normalizing, the direction has length 1
                // or 0, so RUNN becomes speed, for example 2.5, or 0.
                anim.SetFloat("RUNN", movementInput.magnitude*speed);
                
            }
            else
            {anim.SetBool("jumpz", true);}



        


  
        }
        
        if (Input.GetKey(KeyCode.W)||Input.GetKey(KeyCode.D)||Input.GetKey(KeyCode.S)||Input.GetKey(KeyCode.A))
        {
            anim.SetBool("#Walk",true);

        }
        else
        {
            anim.SetBool("#Walk",false);
        }

       if (Input.GetKey(KeyCode.Space))
        {
            anim.SetBool("jump",true);
        }
        else
        {
            anim.SetBool("jump",false);
        }


        if (controller.isGrounded)
        {
            anim.SetBool("jumpW", true);
            anim.SetBool("jumpz", false);
            anim.SetBool("RUN", true);
        }
        else
        {anim.SetBool("jumpz", true);}


        
        
        // Releasing both C and the left button also hides BOXSH, which SHO shows.
        if (Input.GetKey(KeyCode.C) || Input.GetKey(KeyCode.Mouse0))
        {
            
            anim.SetBool("C",true);

            
        }
        else
        {
            BOXSH.SetActive(false);
            anim.SetBool("C",false);
        }  
        
        if (KI == true)
        {
            // StartCoroutine runs GravityDisableRoutine up to its first wait at once, so KI is
            // already false and further presses are ignored for three seconds.
            if (Input.GetKeyDown(KeyCode.V) || Input.GetKeyDown(KeyCode.Mouse1)){

            StartCoroutine(GravityDisableRoutine());
                anim.SetTrigger("si");
                
                jump();
            }
        }
        
        
        // This comes after the RUN true set above, so with no WASD key held, RUN ends the frame
        // false.
        if(!Input.GetKey(KeyCode.W)&&!Input.GetKey(KeyCode.A)&&!Input.GetKey(KeyCode.S)&&!Input.GetKey(KeyCode.D)){
        anim.SetBool("RUN",false);
        }

        if (Input.GetKey(KeyCode.V) )
        {
            
            anim.SetBool("CA",true);

            
        }
        else
        {
           
            anim.SetBool("CA",false);
        }
        
        if (Input.GetKey(KeyCode.Z) )
        {
            
            anim.SetBool("ZZ",true);

            
        }

        else
        {
            anim.SetBool("ZZ",false);
        }  
        
        if (Input.GetKey(KeyCode.X) )
        {
            
            anim.SetBool("X",true);

            
        }

        else
        {
            anim.SetBool("X",false);
        }  
        
        
        
         

        
    }

    /// <summary>
    /// Locks the cursor on regaining focus and frees it on losing focus; joystick mode unlocks it
    /// again in the next Update.
    /// </summary>
    private void OnApplicationFocus(bool focus)
    {
        if(focus){
            Cursor.lockState = CursorLockMode.Locked;
        }else{
            Cursor.lockState = CursorLockMode.None;
        }
        



    }
   
   


     /// <summary>
     /// Enables the BoxCollider on the child named Collider for half a second through HideCollider.
     /// It then spawns bulet at Ds, facing the way player faces, and plays the muzzle flash.
     /// </summary>
     public void DoAttack()
     {
   
        transform.Find("Collider").GetComponent<BoxCollider>().enabled = true;
    StartCoroutine(HideCollider());
        //attackk

        Instantiate(bulet, Ds.position, player.transform.rotation);
    
        muzzleFlash.Play();


     }
     /// <summary>
     /// Shows KKK for three seconds of scaled game time and keeps KI false meanwhile.
     /// </summary>
     public IEnumerator GravityDisableRoutine() {
        KI = false;

        

        KKK.SetActive(true);

        yield return new WaitForSeconds( 3f);
        KKK.SetActive(false);
        
        
        KI = true;


        

    }
     public void OAttack()
     {
        transform.Find("Collider").GetComponent<BoxCollider>().enabled = true;
    StartCoroutine(HideCollider());
     }


     IEnumerator HideCollider()
    {
       
       yield return new WaitForSeconds(0.5f);
        transform.Find("Collider").GetComponent<BoxCollider>().enabled = false;
    
   
    
 
    
      

    }

    
    public void N(){
        
        NAA.SetActive(true);
        nw.SetActive(false);
    }

    public void NW(){
        nw.SetActive(true);
        NAA.SetActive(false);
    }

    public void ASS(){
        ZXX.SetActive(true);
    }

    /// <summary>
    /// Like ASS, but also spawns buletF at DsF with the player's rotation and plays the muzzle
    /// flash.
    /// </summary>
    public void SDD()
    {
        ZXX.SetActive(true);
        Instantiate(buletF, DsF.position, player.transform.rotation);
        muzzleFlash.Play();

    }


    public void P(){
        
        GM.SetActive(true);
        GA.SetActive(false);
    }
    public void Q(){
        GM.SetActive(false);
        GA.SetActive(true);
    }

    void OnTriggerEnter(Collider other){
        if (other.CompareTag("ED")){
            anim.SetTrigger("DAM");
        }
    }

    /// <summary>
    /// onhead and ofhead appear to be animation or event hooks; ofhead sets 4.67, which Update's
    /// 2.5 reset overrides once the stick is idle.
    /// </summary>
    public void onhead()
    {
        speed = 0.67f;
    }

    public void ofhead()
    {
        speed = 4.67f;
    }

    /// <summary>
    /// BOXSH stays on until a frame in which neither C nor the left button is held.
    /// </summary>
    public void SHO()
    {
        BOXSH.SetActive(true);

    }

    /// <summary>
    /// Slows movement to 0.3 and turning to 50 degrees per second; OFSSTB sets them back to 4.67
    /// and 540.
    /// </summary>
    public void SSTB()
    {
        speed = 0.3f;
        rotationSpeed = 50f;
    }

    public void OFSSTB()
    {
        speed = 4.67f;
        rotationSpeed = 540f;
    }

    public void ani()
    {
        anim.SetBool("RUN",true);
    }
    public void VIKI()
    {
        jump();
        anim.SetTrigger("si");
        // The assignment sets speed to 0 and passes that 0 to RUNN. Speed stays 0 until another
        // method sets it or an idle stick in joystick mode resets it to 2.5. The kick coroutine
        // starts here without checking KI.
        anim.SetFloat("RUNN", speed = 0);
        StartCoroutine(GravityDisableRoutine());
    }
    /// <summary>
    /// Runs one movement step like Update's joystick block, but sets ySpeed to jumpSpeed whenever
    /// grounded, with no button needed. When called from Update, it adds a second Move that frame.
    /// </summary>
    public void jump()
    {
        float hAxis = jo.Horizontal;
            float vAxis = jo.Vertical;

            Vector3 movementInput = new Vector3 (hAxis,0,vAxis);
            float moveSpeed = Mathf.Clamp01 (movementInput.magnitude)* speed;
            anim.SetFloat("RUNN", movementInput.magnitude);
            movementInput = Quaternion.AngleAxis (cameraTransform.rotation.eulerAngles.y, Vector3.up)*movementInput; 
            movementInput.Normalize();
            ySpeed += Physics.gravity.y * Time.deltaTime;
           

            if(controller.isGrounded)
            {
                controller.stepOffset = originalStepOffset;
                ySpeed = -2;
     



                    
                        ySpeed = jumpSpeed;
                    
                           }
                else // not grounded 
                {
                    controller.stepOffset = 1f;
                }


                Vector3 velocity = movementInput*moveSpeed + new Vector3(0,ySpeed,0);
            controller.Move (velocity * Time.deltaTime);
    }

    public void shoo()
    {
         // Update rewrites C every frame from the C key and the left button, so this value holds
         // only until the next Update.
         anim.SetBool("C",true);
    }

    public void ofshoo()
    {
        anim.SetBool("C",false); 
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
    /// Sprint speed 9 lasts until Update's axis checks reset it to 2.5 for an idle stick.
    /// </summary>
    public void ssppDown()
    {
         anim.SetBool("Run",true);
         speed = 9f;
    }
    /// <summary>
    /// Clears only the Run flag; speed keeps its sprint value of 9.
    /// </summary>
    public void ssppUp()
    {
         anim.SetBool("Run",false);
    }

    public void sts()
    {
        // Update turns hoor back on in joystick mode whenever the stick is pushed or W is held.
        hoor.SetActive(false);
    }


    
}
