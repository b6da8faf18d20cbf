/*
 * When a balll-tagged collider enters the trigger, bl is moved to PR's position.
 */
using UnityEngine;

public class bra : MonoBehaviour
{
    public GameObject bl;
    public GameObject PR;
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("balll")){
            bl.transform.position = PR.transform.position;
        }    
    }
}
