using UnityEngine;

public class harrbr : MonoBehaviour
{
    public GameObject [] items;
    // Start is called before the first frame update
    void Start()
    {
        Pick();
        
    }

    /// <summary>
    /// Activates one random child; items must not be empty or the indexing throws.
    /// </summary>
    void Pick()
    {
        int rand = Random.Range(0,items.Length);
        items[rand].SetActive(true);
    }
}
