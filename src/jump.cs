/*
 * Keeps PPlayer hidden at start. Pressing F hides CAM, shows PPlayer and detaches it from its
 * parent, so it stops following that parent.
 */
using UnityEngine;

public class jump : MonoBehaviour
{
    public GameObject CAM;
    public GameObject PPlayer;
    void Start()
    {
        PPlayer.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            CAM.SetActive(false);
            PPlayer.SetActive(true);
            PPlayer.transform.parent = null;
        }
    }
}
