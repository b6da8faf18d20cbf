/*
 * Patrols a NavMeshAgent through points in order, looping back to the first. Each time the agent
 * comes within 2 units of its target, it heads for the next point at speed 15. While a Player
 * collider stays inside its trigger, speed keeps dropping, with a floor near zero. On exit, speed
 * returns to 9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class POI : MonoBehaviour
{
    [SerializeField]
    public GameObject[] points;
    [SerializeField]
    private UnityEngine.AI.NavMeshAgent agent;
    private int currPoint;

    bool onn;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        // Stops the agent from slowing near each waypoint, since the next destination is set
        // within 2 units.
        agent.autoBraking = false;

        currPoint = 0;
        // Requires points to hold at least one entry.
        agent.destination = points[currPoint].transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // A zero or negative speed is nudged up, so the agent keeps crawling.
        if(agent.speed <= 0)
        {
            agent.speed = 0.05f;
        }
        if(Vector3.Distance(transform.position,points [currPoint].transform.position) <= 2)
        {
            iterate();
        }
    }
    void iterate()
    {
        if (currPoint < points.Length-1)
        {
            currPoint++;
        }
        else
        {
          // After the last index, wraps to 0; with three points the order is 0, 1, 2, 0.
          currPoint = 0;
        }
        agent.destination = points[currPoint].transform.position;

        agent.speed = 15;
    }
    private void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            
            // Starts a new coroutine on every stay call, so cuts pile up; at a 0.02 s physics
            // step, speed falls by 12.5 each second.
            StartCoroutine(SlowDown());
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            agent.speed = 9;
        }
    }
    IEnumerator SlowDown()
    {
        yield return new WaitForSeconds(0.1f);
        agent.speed -= 0.25f;
    }
}
