using UnityEngine;

public class EEEEE : MonoBehaviour
{
    public GameObject PR;
    public GameObject PPlayer;
    bool placed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs once, on the first Update, placing the player at PR and activating it.
        if (placed == false)
        {
            PPlayer.transform.position = PR.transform.position;
            placed = true;
            PPlayer.SetActive(true);
        }
    }
}
