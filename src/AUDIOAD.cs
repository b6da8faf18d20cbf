using UnityEngine;

public class AUDIOAD : MonoBehaviour
{
    private float m = 1;
    public AudioSource AS;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The volume is reapplied every frame, overriding any other change to the source volume.
        AS.volume = m;
    }

    public void updateVolume(float volume)
    {
        m = volume;
    }
}
