/*
 * Counts time upward from timeRemaining and shows it as minutes and seconds in timeText, with
 * Start resetting timeScale to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class CK : MonoBehaviour
{
    public float timeRemaining = 10;
    public bool timerIsRunning = false;
    public Text timeText;
    public GameObject GOUT;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        timerIsRunning = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (timerIsRunning)
        {
            if (timeRemaining > 0)
            {
                // Adds the frame delta, so a positive value only grows; the else branch runs only
                // if the value starts at zero or below.
                timeRemaining += Time.deltaTime;
                DisplayTime(timeRemaining);
            }
            else
            {
                Debug.Log("Time has run out!");
                timeRemaining = 0;
                timerIsRunning = false;
            }
        }
    }

    void DisplayTime(float timeToDisplay)
    {
        // Shows one second ahead, e.g. 74.3 becomes 75.3, giving 1 minute and 15 seconds, shown as
        // "1:15".
        timeToDisplay += 1;
        float minutes = Mathf.FloorToInt(timeToDisplay / 60);
        float seconds = Mathf.FloorToInt(timeToDisplay % 60);
        timeText.text = string.Format("{0:0}:{1:00}", minutes, seconds);
    }
    public void GAMEO()
    {
        // Puts the count back near zero, and it keeps rising from 0.1.
        timeRemaining = .1f;
    }
}
