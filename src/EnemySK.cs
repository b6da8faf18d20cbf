/*
 * Drives a NavMesh enemy that chases and attacks the player held by leve.instance once that player
 * is inside attackRaduis, and loses health to triggers tagged "Player" or "Ak" until it dies.
 * Start schedules Invoke timers that reschedule themselves, toggling the shr/shrB and Gung objects
 * on fixed cycles. The public methods fier, DamagePlayer, GiveDamage, P and Q have no callers in
 * this class; when called they spawn buletC, reach the player's CharacterStats or toggle Gun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class EnemySK : MonoBehaviour
{
    public int helth = 50;
    public int damge = 10;
    public int damgeA = 5;
    public float attackRaduis = 5f;
    private bool canAttack = true;
    private float attackCooldown = 3f;

    public Transform DsC;

    public GameObject buletC;
    public GameObject playerC;

    private playersd sd;

    [SerializeField] GameObject Gun;
    [SerializeField] GameObject Gung;

    [SerializeField] GameObject shr;
    [SerializeField] GameObject shrB;

    private CharacterStats stats;
    public Transform Player;

    private NavMeshAgent agent;
    private Animator anim;


    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();

        stats = GetComponent<CharacterStats>();

        // Invoke finds these methods by name, so renaming shrOn, TurnOn or fierOn silently stops
        // its cycle. The first delays are 30 s for fierOn, 45 s for TurnOn and 70 s for shrOn.
        Invoke("shrOn", 70f);
        Invoke("TurnOn", 45f);
        Invoke("fierOn", 30f);
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("Speed", agent.velocity.magnitude);

        float distance = Vector3.Distance(transform.position, leve.instance.player.position);

        if (distance < attackRaduis)
        {
            agent.SetDestination(leve.instance.player.position);
            // Attacks only inside the agent's stopping distance; canAttack stays false for
            // attackCooldown (3 s) after each Attack, so there is at most one Attack every 3 s.
            if (distance <= agent.stoppingDistance)
            {
                if (canAttack)
                {
                    StartCoroutine(Cooldown());

                    anim.SetTrigger("Attack");
                }
            }
        }
    }

    void TurnOn()
    {
        Gung.SetActive(true);
        // Gung stays on for 1.175 s and TurnOff then waits 45 s: on at 45 s, off at 46.175 s, on
        // again at 91.175 s.
        Invoke("TurnOff", 1.175f);
    }
    void TurnOff()
    {
        Gung.SetActive(false);
        Invoke("TurnOn", 45f);
    }

    void shrOn()
    {
        shrB.SetActive(true);
        shr.SetActive(true);

        // The shr objects show for 4.2 s and shrOff then waits 70 s: on at 70 s, off at 74.2 s, on
        // again at 144.2 s.
        Invoke("shrOff", 4.2f);
    }

    void shrOff()
    {
        shrB.SetActive(false);
        shr.SetActive(false);

        Invoke("shrOn", 70f);
    }

    void fierOn()
    {
        Invoke("fierOff", 1f);
    }
    void fierOff()
    {
        Invoke("fierOn", 30f);
    }

    public void fier()
    {
        // Spawns buletC at DsC, facing the way playerC faces.
        Instantiate(buletC, DsC.position, playerC.transform.rotation);
    }

    IEnumerator Cooldown()
    {
        canAttack = false;
        yield return new WaitForSeconds(attackCooldown);
        canAttack = true;
    }

    public void DamagePlayer()
    {
        // Subtracts this enemy's stats.power from the player's health and calls UpdateBloodImage;
        // GiveDamage does the same with stats.powerr.
        leve.instance.player.GetComponent<CharacterStats>().ChangeHealth(-stats.power);
        leve.instance.player.GetComponent<CharacterStats>().UpdateBloodImage();
    }

    public void GiveDamage()
    {
        leve.instance.player.GetComponent<CharacterStats>().ChangeHealth(-stats.powerr);
        leve.instance.player.GetComponent<CharacterStats>().UpdateBloodImage();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // The two tag checks run separately. A "Player" hit costs damge (10 by default) and
            // plays AZ; an "Ak" hit costs damgeA (5) and plays no hit reaction. From 50 health,
            // five Player hits or ten Ak hits kill it.
            helth -= damge;

            anim.SetTrigger("AZ");

            if (helth <= 0)
            {
                // Disables the agent so it stops moving, then removes the object after 2.25 s,
                // giving the Die animation time to play.
                agent.enabled = false;
                anim.SetBool("Die", true);

                Destroy(gameObject, 2.25f);
            }
        }
        if (other.CompareTag("Ak"))
        {
            helth -= damgeA;

            if (helth <= 0)
            {
                agent.enabled = false;
                anim.SetBool("Die", true);

                Destroy(gameObject, 2.25f);
            }
        }
    }

    public void P()
    {
        Gun.SetActive(true);
    }

    public void Q()
    {
        Gun.SetActive(false);
    }
}
