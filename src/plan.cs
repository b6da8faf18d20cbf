/*
 * Flies the object along its forward axis at tt units per second and schedules its destruction 110
 * seconds on.
 */
using UnityEngine;

public class plan : MonoBehaviour
{
    public float tt =120;
    void Start()
    {
        
    }

    void Update()
    {
        transform.position +=transform.forward*tt*Time.deltaTime;
        Destroy(gameObject,110);
    }
}
