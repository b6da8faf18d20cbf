/*
 * Holds shared values in a component reachable through the static instance, which Awake sets
 * before any Start runs.
 */
using UnityEngine;

public class leve : MonoBehaviour
{

    public static leve instance;
    public float canAttack = 5f;
   public Transform player;

   public int score;

   public int levelItems;
    
    void Awake(){
        instance = this;
        
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
