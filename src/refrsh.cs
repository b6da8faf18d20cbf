/*
 * Controls pause, game over and round reset through Time.timeScale, the cursor and a set of
 * panels. Update opens the II panel on Escape and shows the xx panel once ck.timeRemaining reaches
 * 300. Otherwise it calls ResumeTime, which sets time back to normal only when neither II nor im
 * is visible, so an open panel keeps the game paused. Im pauses the game, and its coroutine waits
 * in real time before calling reff. reff resets the scores and moves seven objects back to their
 * reference positions.
 */
using System.Collections;
using UnityEngine;
public class refrsh : MonoBehaviour
{
    public CK ck;
    public GameObject bl;
    public GameObject PR;
    public GameObject plme;
    public GameObject me;
    public GameObject enme;
    public GameObject nme;
    public GameObject an1;
    public GameObject a1;
    public GameObject an2;
    public GameObject a2;
    public GameObject m2;
    public GameObject m;
    public GameObject en2;
    public GameObject e2;
    public int GG;
    public int gg;
    public GH gh;
    public GHH ghh;
    public GameObject im;
    public GameObject s11;
    public GameObject II;
    public GameObject SC1;
    public GameObject SC0;
    public GameObject VX;
    public GameObject xx;

    public void Im()
    {
        // Setting timeRemaining to 0.1 keeps it below the 300 threshold, so the game-over branch
        // in Update does not fire again straight away.
        ck.timeRemaining = 0.1f;
        im.SetActive(true);
        s11.SetActive(false);
        StartCoroutine(ss());
        II.SetActive(false);
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Time.timeScale = 0f;
        VX.SetActive(true);
    }
    public void reff()
    {
        ck.timeRemaining = 0.1f;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Time.timeScale = 1f;
        s11.SetActive(true);
        im.SetActive(false);
        ghh.DD = 0;
        gh.theSScore = 0;
        bl.transform.position = PR.transform.position;
        plme.transform.position = me.transform.position;
        enme.transform.position = nme.transform.position;
        an1.transform.position = a1.transform.position;
        an2.transform.position = a2.transform.position;
        m2.transform.position = m.transform.position;
        en2.transform.position = e2.transform.position;

    }
    /// <summary>
    /// WaitForSecondsRealtime still counts while Time.timeScale is 0, so this resumes the game 2.45
    /// seconds after Im paused it.
    /// </summary>
    public IEnumerator ss()
    {
        
        yield return new WaitForSecondsRealtime(2.45f);
        reff();
        s11.SetActive(true);

        ck.timeRemaining= 0.1f;
        Time.timeScale = 1f;

    }
    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            II.SetActive(true);      
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Time.timeScale = 0f;
            VX.SetActive(true);
            xx.SetActive(false);
        }
        else
        {
            ResumeTime();
        }

        // Checked after the Escape branch. On an Escape frame, II is already active, so the
        // ResumeTime call here leaves time paused.
        if (ck.timeRemaining >= 300f)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Time.timeScale = 0f;
            xx.SetActive(true);
            II.SetActive(true);
            VX.SetActive(false);
        }
        else
        {
            ResumeTime();
        }
    }
    private void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Time.timeScale = 1f;

    }
    /// <summary>
    /// Deactivating this GameObject stops its Update and any of its running coroutines, so Escape
    /// and the timeout check no longer run.
    /// </summary>
    public void OTT()
    {        
        SC1.SetActive(false);
        SC0.SetActive(true);
        II.SetActive(false);
        gameObject.SetActive(false);
        ck.timeRemaining = 0.1f;
        VX.SetActive(true);
    }
    void ResumeTime()
    {
        if (!II.activeSelf && !im.activeSelf) Time.timeScale = 1f;

    }
    public void OP()
    {
        II.SetActive(true);
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        Time.timeScale = 0f;
        xx.SetActive(false);

    }
}
