/*
 * Tracks the player's health in two values that usually move together: currentHealth, and
 * maxHealth, which scoreText displays. Tagged collisions and triggers subtract NAE or NAE1 from
 * both. A coroutine adds 2 to both every 10 seconds. Update caps them at 100. When either reaches
 * zero, Update switches the yt, DD, SS and PZ objects and freezes time. bloodImage's alpha follows
 * the gap between maxHealth and currentHealth, which opens only through ChangeHealth or the
 * clamps.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CharacterStats : MonoBehaviour
{
    [SerializeField]
    public int maxHealth = 95;
    public GameObject HLL;
    public GameObject yt;
    public GameObject DD;
    public GameObject SS;
    public float power = 10f;
    public float powerr = 10f;
    public int NAE = 3;
    public int NAE1 = 3;
    private int killScore = 200;
    bool canRegenerate = true;

    private playersd PL;
    private Animator anim;

    public Text scoreText;
    public float healthPercent;
    public Image bloodImage;
    private Coroutine coroutine;
    private CharacterController controller;
    public float currentHealth { get; private set; }
    private void Start()
    {
        currentHealth = maxHealth;
        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Changes only currentHealth, so this is the path that opens a gap for the blood overlay.
    /// </summary>
    public void ChangeHealth(float value)
    {
        currentHealth += value;
        Debug.Log("Current Health " + currentHealth + "/" + maxHealth);
    }
    public void UpdateBloodImage()
    {
        // For example, with maxHealth 100 and currentHealth 70 after ChangeHealth(-30), the alpha
        // becomes 0.3.
        healthPercent = (maxHealth - currentHealth) / 100f;
        bloodImage.color = new Color(255, 0, 0, healthPercent);
    }
    public GameObject PZ;
    public void Update()
    {
        // Checks maxHealth alone, and is the only branch that shows PZ.
        if (maxHealth <= 0 )
        {
            PZ.SetActive(true);
            yt.SetActive(true);
            DD.SetActive(false);
            SS.SetActive(true);
            StartCoroutine(FreezeTime());
        }
        scoreText.text = maxHealth.ToString();
        


          // Keeps firing each frame while the condition holds, so FreezeTime is started again
          // every frame.
          if (maxHealth <= 0 || currentHealth <= 0)
        {
            yt.SetActive(true);
            DD.SetActive(false);
            SS.SetActive(true);
            StartCoroutine(FreezeTime());
        }

        // Caps both values at 100; for example, regeneration from 95 goes 97, 99, 101, and this
        // then sets both to 100.
        if(maxHealth >= 100)
        {
            currentHealth = 100f;
            maxHealth = 100;
            currentHealth = maxHealth;
        }
        // Keeps currentHealth from exceeding maxHealth.
        if(currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        }
        // canRegenerate is cleared before the coroutine's first yield and never set back, so only
        // one regen loop ever starts.
        if(currentHealth <= maxHealth && canRegenerate == true)
        {
            StartCoroutine(Regenerate());
        }
    }
    private IEnumerator Regenerate()
    {
        canRegenerate = false;
        while (true)
            {
            // Raises both values by the same amount, so the overlay alpha does not change here.
            currentHealth += 2;
            maxHealth += 2;
            UpdateBloodImage();
            // Scaled-time wait, so regeneration pauses while timeScale is 0.
            yield return new WaitForSeconds(10);
        }
    }

    private IEnumerator FreezeTime()
    {
        
        // Resumes on a later frame and then stops scaled time.
        yield return new WaitForSeconds(0f);
        Time.timeScale = 0;

    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "Na")
        {

            currentHealth -= NAE;
            maxHealth -= NAE;
            UpdateBloodImage();
            // Destroys this character's own object, not the one it hit.
            Destroy(gameObject, 0);
        }
        if (collision.transform.tag == "da")
        {
            currentHealth -= NAE;
            maxHealth -= NAE;
            UpdateBloodImage();
        }
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("da"))
        {
            currentHealth -= NAE;
            maxHealth -= NAE;
            UpdateBloodImage();
        }
        if (other.CompareTag("ED"))
        {
            currentHealth -= NAE;
            maxHealth -= NAE;
            // DAV stays true while inside ED and is cleared on exit.
            anim.SetBool("DAV", true);
        }
        if (other.CompareTag("ED1"))
        {
            // ED1 uses its own damage amount and fires a one-shot trigger instead of a bool.
            currentHealth -= NAE1;
            maxHealth -= NAE1;
            anim.SetTrigger("dav1");
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("ED"))
        {
            anim.SetBool("DAV", false);
        }
    }
}
