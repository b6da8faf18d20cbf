/*
 * Fills the attached Image from the CharacterStats found at Start, reading currentHealth every
 * frame. When health reaches zero or below, it shows yt and SS, hides DD and stops game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class healthUI : MonoBehaviour
{
    public CharacterStats CHS;
    public float CurHEA;
    float MaxHEA;
    Image healthBar;
    public GameObject yt;
    public GameObject DD;
    public GameObject SS;

    void Start()
    {
        healthBar = GetComponent<Image>();
        CHS = FindObjectOfType<CharacterStats>();
        CurHEA =CHS.maxHealth;
    }

    void Update()
    {
        CurHEA =CHS.currentHealth;
        // The fill uses a scale of 100: 75 health gives 0.75, and anything above 100 shows as
        // full.
        healthBar.fillAmount = CurHEA / 100;
        if(CurHEA <= 0){

            yt.SetActive(true);
            DD.SetActive(false);
            SS.SetActive(true);
            
            // Update keeps running at timeScale 0, so a new coroutine starts each frame while
            // health stays at or below zero.
            StartCoroutine(FreezeTime());
            
        }
    }

    IEnumerator FreezeTime()
    {
        yield return new WaitForSeconds(0f);
        Time.timeScale = 0f;
    }
}
