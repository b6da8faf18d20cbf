using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Goal trigger counting balls scored into it and resetting the ball to PR.
/// </summary>
public class GH : MonoBehaviour
{
    public Text scoreText;

    public int theSScore;

    public GameObject bl;

    public GameObject PR;

    public AudioSource gole;

    void Start()
    {
        gole.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = theSScore.ToString();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("balll"))
        {
            theSScore += 1;

            // This object is created and discarded without yielding, so it causes no delay.
            new WaitForSeconds(5);

            bl.transform.position = PR.transform.position;

            gole.Play();
        }
    }

    void OnTriggerStey(Collider other)
    {
        if (other.CompareTag("balll"))
        {


        }
    }
}
