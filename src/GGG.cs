/*
 * Compares the two goal counters each frame, copying GHH.DD into gg and GH.theSScore into GG, and
 * activates exactly one of F, A or T to show which side leads.
 */
using UnityEngine;

public class GGG : MonoBehaviour
{
    public int GG = 0;
    public int gg = 0;

    public GH gh;
    public GHH ghh;

    public GameObject w;

    bool WW = false;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        gg = ghh.DD;
        GG = gh.theSScore;

        // The three cases cover every pair of scores; for example gg 2 against GG 1 shows F and
        // hides A and T.
        if (gg > GG)
        {
            F.SetActive(true);
            A.SetActive(false);
            T.SetActive(false);
        }

        if (gg < GG)
        {
            A.SetActive(true);
            F.SetActive(false);
            T.SetActive(false);
        }

        if (gg == GG)
        {
            T.SetActive(true);
            A.SetActive(false);
            F.SetActive(false);
        }
    }

    public GameObject F;
    public GameObject T;
    public GameObject A;
}
