/*
 * Quits the application when OU is called; the editor ignores Application.Quit.
 */
using UnityEngine;

public class outi : MonoBehaviour
{
   public void OU()
    {
        Application.Quit();
    }
}
