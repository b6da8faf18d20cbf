/*
 * Destroys this object when anything tagged maa collides with it.
 */
using UnityEngine;

public class bbb : MonoBehaviour
{
    void OnCollisionEnter(Collision other){
        if (other.transform.tag=="maa")
            Destroy(gameObject);
    }
}
