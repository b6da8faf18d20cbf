using UnityEngine;

public class audiooo : MonoBehaviour
{
    public AudioSource hh;
    // Start is called before the first frame update
    void Start()
    {
        // Stops the source so a play-on-awake setting cannot fire before the ball arrives.
        hh.Stop();
    }

    /// <summary>
    /// Plays the sound each time a "balll" collider enters; overlapping entries restart the clip.
    /// </summary>
    void OnTriggerEnter(Collider other){
        if (other.CompareTag("balll")){

            hh.Play();
        }
    }
}
