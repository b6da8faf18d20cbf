/*
 * Keeps the second goal counter, DD, which GGG compares with GH.theSScore. Each "balll" that
 * enters this trigger adds one, returns ball bl to PR's position and plays gole.
 */
using UnityEngine;
using UnityEngine.UI;

public class GHH : MonoBehaviour
{
    public Text scoreText;

    public int DD;

    public GameObject bl;

    public GameObject PR;

    public AudioSource gole;
    // Start is called before the first frame update
    void Start()
    {
        gole.Stop();    
    }

    // Update is called once per frame
    void Update()
    {
        // Set every frame, so the label follows any change to DD.
        scoreText.text = DD.ToString();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("balll"))
        {
            DD += 1;

            bl.transform.position = PR.transform.position;

            gole.Play();
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("balll"))
        {
            
            
        }
    }
}
