/*
 * Removes a projectile on its first trigger or collision contact: the rigidbody is made kinematic,
 * the object is deactivated and then destroyed.
 */
using UnityEngine;

public class MMM : MonoBehaviour
{
    public Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();    
    }

    void OnTriggerEnter(Collider collision)
    {
        rb.isKinematic = true;
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    void OnCollisionEnter(Collision collision)
    {
        rb.isKinematic = true;
        gameObject.SetActive(false);
        Destroy(gameObject, 0.05f);
        Destroy(gameObject);
    }
}
