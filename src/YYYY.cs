using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class YYYY : MonoBehaviour
{
    public GameObject x;
    public GameObject z;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void TR()
    {
        x.SetActive(true);
        x.SetActive(true);
        // Pausing freezes scaled time and physics until OFFTR sets the time scale back to 1.
        Time.timeScale = 0;
    }
    public void OFFTR()
    {
        Time.timeScale = 1;
        x.SetActive(false);
        x.SetActive(false);
    }
    public void relSC()
    {
        SceneManager.LoadScene(1);
        // timeScale is global and carries across scene loads, so it is reset here.
        Time.timeScale = 1;
    }
    public void SC()
    {
        StartCoroutine(ee());
    }
    public IEnumerator ee()
    { x.SetActive(true);
        // This wait uses unscaled time, so it finishes while the game is paused too.
        yield return new WaitForSecondsRealtime(1);
        SceneManager.LoadScene(1);
        Time.timeScale = 1;
    }
}
