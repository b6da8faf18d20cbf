using UnityEngine;

/// <summary>
/// Marker that MOUSS enables while a mouse button is held and disables on release.
/// </summary>
public class taggg : MonoBehaviour
{
}
