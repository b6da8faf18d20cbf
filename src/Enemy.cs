/*
 * Gives an enemy 50 hit points that drop by 10 each time an object tagged maa collides with it.
 * The object that hits it is destroyed and the muzzle flash plays. At zero or below, the enemy
 * stops colliding and moving, plays its death animation and effect, adds one to theSScore on the
 * GH found at Start, drops a random item and is removed after five seconds.
 */
using UnityEngine;
using UnityEngine.AI;

public class Enemy : MonoBehaviour
{
    public GameObject [] items;
    int rand;
    public int helth =50;
    int damage = 10;
    public ParticleSystem Death_Effect;
    public ParticleSystem muzzleFlash;
    Animator anim;
    GH gh;
    void Start()
    {
        muzzleFlash.Stop();
       Death_Effect.Stop();
       anim = GetComponent<Animator>();
       gh = FindObjectOfType<GH>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag == "maa")
        {        
            helth-=damage;
            Destroy(collision.gameObject);
            muzzleFlash.Play();
            
            if(helth<=0)
            {
                GetComponent<CapsuleCollider>().enabled =false;
                GetComponent<NavMeshAgent>().isStopped =true;
                anim.SetBool("Die",true);
                Instantiate(Death_Effect,gameObject.transform.position,Quaternion.identity);
                gh.theSScore++;
                Debug.Log(gh.theSScore);

                // Integer Range excludes the upper bound, so rand runs from 0 to items.Length - 1,
                // and items needs at least one entry.
                rand = Random.Range(0,items.Length);
                Instantiate(items[rand],gameObject.transform.position,Quaternion.identity);


                Destroy(gameObject,5);

            }
        }
    }

   
}
