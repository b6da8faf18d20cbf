using UnityEngine;

/// <summary>
/// Holds the shooter's reserve ammunition; amoo adds 20 to it on a pickup.
/// </summary>
public class ShootingA : MonoBehaviour
{
    public int backupAmmo;
}
