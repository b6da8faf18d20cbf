/*
 * Runs an allied NPC that patrols a loop of points on the NavMesh and watches a triangular view
 * area for objects tagged "Enemy", stopping to face TTT and set the aiming animator flags when one
 * is seen. Each frame Update patrols, refreshes the Enemies array and calls ClosestEnemyDetection.
 * That method keeps currentEnemies matched to the triangle and picks closestEnemy with a raycast
 * line-of-sight test. Projectiles tagged "maa" or "mf" reduce helth, and Fi spawns buletLL and
 * plays the bull particles. Once dying is set, Update does nothing more.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class NPCBehaviour : MonoBehaviour
{

    private bool dying = false;

    public GameObject TTT;
    public GameObject PR;

    public ParticleSystem bull;

    public Transform DsLL;

    public GameObject buletLL;
    public GameObject playerLL;

    private CharacterStats stats;

    public ParticleSystem dmd;

    public Transform yy;

    private NavMeshAgent agent;
    public GameObject[] patrolPoints;
    private int patrolIndex;
    public GameObject[] Enemies;
    public GameObject closestEnemy;
    public GameObject frustumPointA;
    public GameObject frustumPointB;
    private Vector2 a, b, c;

    public float attackRaduis = 5f;
    private bool canAttack = true;
    private float attackCooldown = 3f;
    public int helth = 50;
    public int damge = 10;

    private Animator anim;

    public List<GameObject> currentEnemies = new List<GameObject>();


    void Start()
    {
        agent = GetComponent<NavMeshAgent>();

        bull.Stop();

        anim = GetComponent<Animator>();
    }


    void Update()
    {
        // Only a fatal "mf" hit sets dying; skipping all work lets the Die animation play during
        // the 2.25 s before the object is destroyed.
        if (dying) return;
        Patrol();

        anim.SetFloat("Speed", agent.velocity.magnitude);
 
        // Rebuilt every frame, so enemies spawned or destroyed since the last frame are picked up.
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");
        ClosestEnemyDetection();
        if (closestEnemy)
        {
            // The agent keeps its patrol destination but stands still while an enemy is chosen,
            // and moves again once closestEnemy is null or destroyed.
            agent.isStopped = true;
        }
        else
        {
            agent.isStopped = false;
        }
    }

    private void Patrol()
    {
        anim.SetFloat("Speed", agent.velocity.magnitude);

        // patrolPoints must not be empty. Within 1.5 units the index moves on and wraps; with
        // three points, index 2 becomes 3 and then 0, sending the NPC back to the first point.
        if (Vector3.Distance(transform.position, patrolPoints[patrolIndex].transform.position) < 1.5f)
        {
            patrolIndex++;
            if (patrolIndex >= patrolPoints.Length)
            {
                patrolIndex = 0;
            }
            anim.SetFloat("Speed", agent.velocity.magnitude);
        }
        agent.destination = patrolPoints[patrolIndex].transform.position;
    }

    private void ClosestEnemyDetection()
    {
        anim.SetFloat("Speed", agent.velocity.magnitude);

        // The view area is the triangle that frustumPointA, frustumPointB and this NPC form in the
        // XZ plane; heights are ignored.
        a = new Vector2(frustumPointA.transform.position.x, frustumPointA.transform.position.z);
        b = new Vector2(frustumPointB.transform.position.x, frustumPointB.transform.position.z);
        c = new Vector2(transform.position.x, transform.position.z);

        Debug.DrawLine(frustumPointA.transform.position, frustumPointB.transform.position, Color.magenta);
        Debug.DrawLine(frustumPointB.transform.position, transform.position, Color.magenta);
        Debug.DrawLine(transform.position, frustumPointA.transform.position, Color.magenta);


        foreach (GameObject enemy in Enemies) {
          Vector2  d = new Vector2(enemy.transform.position.x, enemy.transform.position.z);

            // Adds enemies newly inside the triangle and removes those that left, so the list
            // holds no duplicates.
            if (Barycentric(a, b, c, d) && !currentEnemies.Contains(enemy))
            {
                currentEnemies.Add(enemy);

            } else if (!Barycentric(a, b, c, d) && currentEnemies.Contains(enemy))
            {
                currentEnemies.Remove(enemy);
            }
        }
        // Destroyed objects compare as false in Unity, so this drops enemies destroyed while they
        // were listed.
        currentEnemies.RemoveAll(enemy => !enemy);
        if (currentEnemies.Count > 0)
        {
            float minDistance = Mathf.Infinity;
            Vector3 pos = transform.position;

            foreach (GameObject enemy in currentEnemies)
            {
                Vector3 difference = enemy.transform.position - pos;
                // Squared distance is enough to tell which enemy is nearer and avoids a square
                // root.
                float distance = difference.sqrMagnitude;

                // Casts up to 30 units toward the enemy. The enemy counts as seen only if the
                // first thing hit is tagged "Enemy" and it is nearer than the best so far.
                if (Physics.Raycast(transform.position, -(transform.position - enemy.transform.position).normalized, out RaycastHit hit, 30))
                {
                    Debug.DrawLine(transform.position, hit.point, Color.red);
                    if (hit.transform.gameObject.tag == "Enemy" && distance < minDistance)
                    {

                        // Looks at TTT at this NPC's own height, so it turns only around the
                        // vertical axis.
                        Vector3 obj = new Vector3(TTT.transform.position.x, transform.position.y, TTT.transform.position.z);

                        transform.LookAt(obj);

                        anim.SetBool("AN", true);
                        anim.SetBool("ASD", false);

                        closestEnemy = enemy;
                        minDistance = distance;
                    }
                    else
                    {
                        Vector3 obj = new Vector3(TTT.transform.position.x, transform.position.y, TTT.transform.position.z);

                        transform.LookAt(obj);

                        anim.SetBool("AN", true);
                        anim.SetBool("ASD", false);
                    }
                }
                else
                {
                    Vector3 obj = new Vector3(TTT.transform.position.x, transform.position.y, TTT.transform.position.z);

                    transform.LookAt(obj);

                    // When nothing is hit within 30 units, ASD is set instead of AN.
                    anim.SetBool("AN", false);
                    anim.SetBool("ASD", true);
                }
            }
        }
        else
        {
            // With no enemies in the triangle, closestEnemy is cleared, which lets Update restart
            // the agent.
            closestEnemy = null;
            anim.SetBool("AN", false);
            anim.SetBool("ASD", false);
        }
    }

    /// <summary>
    /// Tells whether enemy lies inside triangle a-b-c by solving enemy - a = u(c - a) + v(b - a)
    /// and requiring u &gt;= 0, v &gt;= 0 and u + v &lt; 1. For a (0,0), b (2,0), c (0,2) and enemy
    /// (0.5,0.5): dot00 is 4, dot01 0, dot02 1, dot11 4 and dot12 1, so invDenom is 1/16, u and v
    /// are each 0.25 and their sum is 0.5, which is inside.
    /// </summary>
    bool Barycentric(Vector2 a, Vector2 b, Vector2 c, Vector2 enemy)
    {
      Vector2 v0 = c - a;
      Vector2 v1 = b - a;
      Vector2 v2 = enemy - a;
      float dot00 = Vector2.Dot(v0, v0);
      float dot01 = Vector2.Dot(v0, v1);
      float dot02 = Vector2.Dot(v0, v2);
      float dot11 = Vector2.Dot(v1, v1);
      float dot12 = Vector2.Dot(v1, v2);
      float invDenom = 1 / (dot00 * dot11 - dot01 * dot01);
      float u = (dot11 * dot02 - dot01 * dot12) * invDenom;
      float v = (dot00 * dot12 - dot01 * dot02) * invDenom;

        return u >= 0 && v >= 0 && u + v < 1;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "maa")
        {
            // Each projectile hit costs damge (10), so 50 helth lasts five hits, and the
            // projectile is destroyed on contact. A fatal "maa" hit destroys the NPC at once.
            helth -= damge;

            dmd.Play();

            anim.SetTrigger("AZ");

            Destroy(collision.gameObject);

            if (helth <= 0)
            {
                agent.enabled = false;
                anim.SetBool("Die", true);

                Destroy(gameObject);
            }
        }
        if (collision.transform.tag == "mf")
        {
            helth -= damge;


           

            dmd.Play();

            anim.SetTrigger("AZ");

            Destroy(collision.gameObject);

            if (helth <= 0)
            {
                // A fatal "mf" hit moves the NPC to PR, sets dying and removes it after 2.25 s so
                // the Die animation can play.
                gameObject.transform.position = PR.transform.position;

                dying = true;

                agent.enabled = false;
                anim.SetBool("Die", true);

                Destroy(gameObject, 2.25f);
            }
        }
    }

    void OnCollisionExit(Collision collision)
    {
        if (collision.transform.tag == "mf")
        {
           
            // Runs detection again when an "mf" projectile stops touching, refreshing targets
            // outside the usual Update pass.
            ClosestEnemyDetection();
        }
    }

    public void TT()
    {
        Vector3 obj = new Vector3(TTT.transform.position.x, transform.position.y, TTT.transform.position.z);

        transform.LookAt(obj);
    }

    public void Fi()
    {
        bull.Play();
        Instantiate(buletLL, DsLL.position, playerLL.transform.rotation);
    }

    public void ppf()
    {
        // ppf halts the agent by setting its speed to zero, and pp restores a speed of 3.5.
        agent.speed = 0;
    }

    public void pp()
    {
        agent.speed = 3.5f;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("ENB"))
        {
            // Entering an "ENB" trigger fires the BE animation trigger.
            anim.SetTrigger("BE");
        }
    }

}
