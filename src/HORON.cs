/*
 * Lets the player mount and leave a horse. Entering or leaving a "PP" trigger shows or hides the
 * HO prompt. ON swaps the on-foot Player for Playerhor and enables hormove, and OFF reverses this.
 */
using UnityEngine;

public class HORON : MonoBehaviour
{
    public GameObject HO;
    public GameObject caho;
    public GameObject Player;
    public GameObject Playerhor;

    public GameObject PL;

    bool onFoot = true;

    public hormove horr;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!onFoot)
        {
            // While mounted, the hidden Player is kept at PL's position, so after OFF it reappears
            // there.
            Player.transform.position = PL.transform.position;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("PP"))
        {
            HO.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("PP"))
        {
            HO.SetActive(false);
        }
    }

    public void ON()
    {
        Player.SetActive(false);
        Playerhor.SetActive(true);

        caho.SetActive(true);

        onFoot = false;

        horr.enabled = true;

        HO.SetActive(false);
    }

    public void OFF()
    {
        Player.SetActive(true);
        Playerhor.SetActive(false);

        caho.SetActive(false);

        onFoot = true;

        horr.enabled = false;
    }
}
