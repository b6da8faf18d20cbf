using UnityEngine;

public class EEEEE : MonoBehaviour
{
    public GameObject PR;
    public GameObject PPlayer;
    bool x;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs once, on the first Update, placing the player at PR and activating it.
        if (x == false)
        {
            PPlayer.transform.position = PR.transform.position;
            x = true;
            PPlayer.SetActive(true);
        }
    }
}
