/*
 * Drives a NavMesh enemy with the same chase, attack-cooldown and trigger-damage rules as EnemySK,
 * but with no timed Invoke cycles. Its other public methods swap GunMA and GungMA, spawn buletCMA,
 * and turn chasing off or on by changing attackRaduis.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class MADARA : MonoBehaviour
{
    public int helth = 50;
    public int damge = 10;
    public int damgeA = 5;
    public float attackRaduis = 5f;
    private bool canAttack = true;
    private float attackCooldown = 3f;

    public Transform DsCMA;

    public GameObject buletCMA;
    public GameObject playerCMA;

    [SerializeField] GameObject shr;
    [SerializeField] GameObject shrB;

    [SerializeField] GameObject GunMA;
    [SerializeField] GameObject GungMA;

    private CharacterStats stats;
    public Transform Player;

    private NavMeshAgent agent;
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();

        stats = GetComponent<CharacterStats>();
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("Speed", agent.velocity.magnitude);

        float distance = Vector3.Distance(transform.position, leve.instance.player.position);

        // Chasing starts only when the player is strictly closer than attackRaduis; with the
        // default 5, a player at 4.9 units is chased and one at 5 is not.
        if (distance < attackRaduis)
        {
            agent.SetDestination(leve.instance.player.position);
            if (distance <= agent.stoppingDistance)
            {
                if (canAttack)
                {
                    // The coroutine clears canAttack for attackCooldown (3 s), which limits Attack
                    // triggers to one every 3 s.
                    StartCoroutine(Cooldown());

                    anim.SetTrigger("Attack");
                }
            }
        }
    }

    IEnumerator Cooldown()
    {
        canAttack = false;
        yield return new WaitForSeconds(attackCooldown);
        canAttack = true;
    }

    public void DamagePlayer()
    {
        // Subtracts stats.power from the player's health and calls UpdateBloodImage; GiveDamage
        // uses stats.powerr instead.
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
            // A "Player" hit costs damge (10) and plays AZ, and an "Ak" hit below costs damgeA (5)
            // without it. At zero health or less, the agent is disabled and the object is removed
            // after 2.25 s.
            helth -= damge;

            anim.SetTrigger("AZ");

            if (helth <= 0)
            {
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

    public void F()
    {
        // Spawns buletCMA at DsCMA, facing the way playerCMA faces.
        Instantiate(buletCMA, DsCMA.position, playerCMA.transform.rotation);
    }
    public void P()
    {
        GunMA.SetActive(true);
        // After P or Q, exactly one of GunMA and GungMA is active.
        GungMA.SetActive(false);
    }

    public void Q()
    {
        GunMA.SetActive(false);
        GungMA.SetActive(true);
    }

    public void O()
    {
        // With a radius of 0, distance < attackRaduis is false for every distance, so Update stops
        // chasing and attacking until AA sets the radius to 50.
        attackRaduis = 0;
    }
    public void AA()
    {
        attackRaduis = 50f;
    }

}
