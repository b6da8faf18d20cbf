using UnityEngine;

public class EnemyMM : MonoBehaviour
{
    public GameObject Zombie;
    public Transform[] RespawnPoint;
    public static int TheCountOfZombieNOw = 0;

    public float Time;
    int ZombieWillRes = 2;
    int ZombieCount;
    bool Go;
    void Start()
    {
        TheCountOfZombieNOw = 0;
        // Time is read only once here, so later changes do not alter the spawn interval.
        InvokeRepeating("RespawnZombie", 0, Time);
    }

    void RespawnZombie()
    {
        if (ZombieCount < ZombieWillRes)
        {
            int r = Random.Range(0, RespawnPoint.Length);
            GameObject ene = Instantiate(Zombie, RespawnPoint[r].position, Quaternion.identity);
            ZombieCount++;
            ene.SetActive(true);
        }

        // The wave size doubles whenever no 'Enemy'-tagged object exists, e.g. 2, 4, 8.
        if (GameObject.FindGameObjectsWithTag("Enemy").Length == 0)
        {
            ZombieWillRes *= 2;
        }

    }
}
