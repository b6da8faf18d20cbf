/*
 * Walks an animated NavMeshAgent through points in order, looping back to the first, and sets
 * speed 0.8 after each waypoint reached within 2 units. A collider tagged ca inside its trigger
 * holds the agent at speed zero, and leaving restores 0.8. Update keeps the Animator's wal bool in
 * step with the speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class POIpii : MonoBehaviour
{
    [SerializeField]
    public GameObject[] points;
    [SerializeField]
    private UnityEngine.AI.NavMeshAgent agent;
    private Animator anim;
    private int currPoint;

    bool onn;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        agent.autoBraking = false;

        currPoint = 0;
        // Until the first waypoint is reached, the agent moves at its own configured speed.
        agent.destination = points[currPoint].transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // A negative speed matches neither check, so wal keeps its last value.
        if (agent.speed > 0)
        {
            anim.SetBool("wal", true);
        }
        if (Vector3.Distance(transform.position, points[currPoint].transform.position) <= 2)
        {
            iterate();
        }
        // Checked after iterate, which may have just set 0.8, so wal is not cleared in that frame.
        if (agent.speed == 0)
        {
            anim.SetBool("wal", false);
        }
    }
    void iterate()
    {
        if (currPoint < points.Length - 1)
        {
            currPoint++;
        }
        else
        {
            // After the last index, wraps to 0, repeating the route.
            currPoint = 0;
        }
        agent.destination = points[currPoint].transform.position;

        agent.speed = 0.8f;
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("ca"))
        {
            // Repeated on each physics step while inside, so the agent stays stopped.
            agent.speed = 0;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("ca"))
        {
            agent.speed = 0.8f;
            // Sets wal at once rather than waiting for the next Update.
            anim.SetBool("wal", true);
        }
    }
    IEnumerator SlowDown()
    {
        yield return new WaitForSeconds(0.1f);
        agent.speed -= 0.2f;
    }
}
