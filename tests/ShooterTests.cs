using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;
using Xunit;

public class ShooterTests : SceneTest
{
    static CharacterStats Player()
    {
        GameObject player = Make("Player");
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider>();
        var stats = player.AddComponent<CharacterStats>();
        stats.scoreText = Make<Text>();
        stats.bloodImage = Make<Image>();
        stats.yt = Make();
        stats.DD = Make();
        stats.SS = Make();
        stats.PZ = Make();
        return stats;
    }

    [Fact]
    public void EnemyMMSpawnsWavesThatDoubleWhenNoEnemyIsLeft()
    {
        var spawner = Make<EnemyMM>();
        spawner.Time = 1;
        spawner.RespawnPoint = new[] { Make("point", 5).transform, Make("point", -5).transform };
        spawner.Zombie = Make("Enemy");
        spawner.Zombie.SetActive(false);
        Host.Run(5);
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(2, zombies.Length);
        Assert.All(zombies, z => Assert.Contains(z.transform.position, spawner.RespawnPoint.Select(p => p.position)));
        foreach (GameObject zombie in zombies) Object.Destroy(zombie);
        Host.Run(10);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }

    [Fact]
    public void EDTriggerHoldsDAVAndED1FiresDav1EachTakingTheirDamage()
    {
        CharacterStats stats = Player();
        var anim = stats.GetComponent<Animator>();
        Host.Step();
        float health = stats.currentHealth;
        int max = stats.maxHealth;
        GameObject ed = Box("ED");
        Host.Step();
        Assert.Equal(health - stats.NAE, stats.currentHealth);
        Assert.Equal(max - stats.NAE, stats.maxHealth);
        Assert.True(anim.GetBool("DAV"));
        ed.transform.position = new Vector3(10, 0, 0);
        Host.Step();
        Assert.False(anim.GetBool("DAV"));
        stats.NAE1 = 7;
        Box("ED1");
        Host.Step();
        Assert.Equal(health - stats.NAE - 7, stats.currentHealth);
        Assert.True(anim.GetBool("dav1"));
    }
}
