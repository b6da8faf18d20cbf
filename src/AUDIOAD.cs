using UnityEngine;

public class AUDIOAD : MonoBehaviour
{
    private float volume = 1;
    public AudioSource AS;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The volume is reapplied every frame, overriding any other change to the source volume.
        AS.volume = volume;
    }

    public void updateVolume(float volume)
    {
        this.volume = volume;
    }
}
