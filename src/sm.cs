/*
 * Copies two score counters every frame and switches between two pairs. semblo shows fdlk and
 * enables EN. nosemblo shows fd and enables ENN.
 */
using UnityEngine;

public class sm : MonoBehaviour
{
    public FOOTBALLENN ENN;
    public footballEN EN;
    public GameObject fdlk;
    public GameObject fd;
    private Animator anim;
    public int GG;
    public int gg;
    public GH gh;
    public GHH ghh; 

    void Start()
    {
        // This replaces any Inspector value of EN with the footballEN on this same object.
        EN = GetComponent<footballEN>();
    }

    // Update is called once per frame
    void Update()
    {
        // Overwritten each frame from ghh.DD and gh.theSScore, so values written to these fields
        // from elsewhere last at most one frame.
        gg = ghh.DD;
        GG = gh.theSScore;

    }
    public void semblo()
    {
        fdlk.SetActive(true);
        fd.SetActive(false);
       EN.enabled = true;
        ENN.enabled = false;
    }
    public void nosemblo()
    {
        fd.SetActive(true);
        fdlk.SetActive(false);
       ENN.enabled = true;
        EN.enabled = false;
    }

   

}
