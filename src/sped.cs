using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class sped : MonoBehaviour
{
    public float movementSpeed = 5f;
    public float clockwise = 1000f;
    public float counterClockwise = -5f;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves along world forward, ignoring rotation, at movementSpeed units per second: 5 by
        // default. The position is set directly, not through the Rigidbody.
        transform.position += Vector3.forward * Time.deltaTime * movementSpeed;
    }
}
