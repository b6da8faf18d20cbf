/*
 * Acts as a pickup: when an Enemy-tagged collider enters the trigger, 20 is added to sh.backupAmmo
 * and the pickup is destroyed at once. When such a collider leaves, the ammo object is hidden.
 * ammdd removes the pickup only while onAM is true.
 */
using UnityEngine;

public class amoo : MonoBehaviour
{
    public GameObject ammo;
    private bool onAM;
    private bool mmm;
    public ShootingA sh;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other){
        
        if (other.CompareTag("Enemy")){
            sh.backupAmmo += 20;
            Destroy(gameObject,0);
        }
            
    }
    void OnTriggerExit(Collider other){
        
        if (other.CompareTag("Enemy")){
            ammo.SetActive(false);
            onAM = false;
        }
            
    }
    public void ammdd()
    {
        mmm = true;
        if (onAM)
        {
            Destroy(gameObject, 0);
            gameObject.SetActive(false);
        }
        
    }

}
