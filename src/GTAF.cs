/*
 * Applies an index into the project's quality levels through QualitySettings.
 */
using UnityEngine;

public class GTAF : MonoBehaviour
{
  public void ChangeQuality(int qualityIndex)
    {
        QualitySettings.SetQualityLevel(qualityIndex);
    }
}
