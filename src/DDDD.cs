using UnityEngine;

public class DDDD : MonoBehaviour
{
    public GameObject CAM;
    bool playerReleased;
    public GameObject PLANE;
    public GameObject PPlayer;
    // Start is called before the first frame update
    void Start()
    {
        PPlayer.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(playerReleased == false)
        {
            // Until E is pressed, the hidden player is pinned to the plane every frame.
            PPlayer.transform.position = PLANE.transform.position;
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            playerReleased = true;
            PPlayer.SetActive(true);
            // Switches from this camera to the player, and playerReleased stops the pinning.
            CAM.SetActive(false);
        }
    }
}
