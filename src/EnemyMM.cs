/*
 * Spawns Zombie copies at random respawn points, one per call, every Time seconds from the start
 * until ZombieCount reaches ZombiesPerWave. ZombieCount never resets, so more spawn only after the
 * cap doubles, which happens when no Enemy-tagged object remains.
 */
using UnityEngine;

public class EnemyMM : MonoBehaviour
{
    public GameObject Zombie;
    public Transform[] RespawnPoint;
    public static int TheCountOfZombieNOw = 0;

    public float Time;
    int ZombiesPerWave = 2;
    int ZombieCount;
    bool Go;
    void Start()
    {
        // The static value persists across scene loads, so it is reset here.
        TheCountOfZombieNOw = 0;
        InvokeRepeating("RespawnZombie", 0, Time);
    }

    void RespawnZombie()
    {
        if (ZombieCount < ZombiesPerWave)
        {
            // The integer overload excludes the upper bound, so every index is valid.
            int point = Random.Range(0, RespawnPoint.Length);
            GameObject zombie = Instantiate(Zombie, RespawnPoint[point].position, Quaternion.identity);
            ZombieCount++;
            zombie.SetActive(true);
        }

        if (GameObject.FindGameObjectsWithTag("Enemy").Length == 0)
        {
            ZombiesPerWave *= 2;
        }

    }
}
