/*
 * Forwards animation calls to playersd: PlayerAttack runs DoAttack then OAttack, while PlayAttack
 * runs only OAttack.
 */
using UnityEngine;

public class AnimeCH : MonoBehaviour
{
    public playersd pla;
    public void PlayerAttack()
    {
        Debug.Log("Player Attacked!");
        pla.DoAttack();
        pla.OAttack();
    }
    public void PlayAttack()
    {
        Debug.Log("Play Attacked!");
        pla.OAttack();
    }
}
