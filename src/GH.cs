/*
 * Counts goals. Each "balll" that enters this trigger adds one to theSScore, moves the ball bl
 * back to PR's position and plays gole, and Update copies the count to scoreText. GGG reads
 * theSScore.
 */
using UnityEngine;
using UnityEngine.UI;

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
