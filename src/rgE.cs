/*
 * Gathers every Rigidbody on this object and its children into an array at Start, and checks
 * entering colliders for the "GE" tag.
 */
using UnityEngine;

public class rgE : MonoBehaviour
{

    Rigidbody[] bones;//枚举每个骨骼“布泽的检索器”

    bool isKinematic;

    // Use this for initialization
    void Start()
    {
        bones = GetComponentsInChildren<Rigidbody>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("GE"))
        {
        }
    }
    
}
