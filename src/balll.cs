/*
 * Gives the NavMeshAgent a speed of 4.35 while a balll-tagged collider stays in the trigger, and 0
 * when that collider leaves.
 */
using UnityEngine;
using UnityEngine.AI;

public class balll : MonoBehaviour
{
    public NavMeshAgent SS;
    public GameObject BOOX;
    void OnTriggerStay(Collider other){
        if (other.CompareTag("balll")){
              SS.speed=4.35f;
            }

    }
    void OnTriggerExit(Collider other){
        if (other.CompareTag("balll")){
              SS.speed=0;
             }

    }

      /// <summary>
      /// This runs every frame, so any 0 set on exit lasts only until the next Update.
      /// </summary>
      void Update(){
          SS.speed=4.35f;

          
          }
}
