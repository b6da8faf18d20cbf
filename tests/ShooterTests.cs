/*
 * Runs the shooter scripts in a stepped scene: enemy waves, bullets and kills, melee attacks,
 * player health and the panels at zero, pickups and the soldier's sight and patrol. Player makes a
 * solid "Player" box with an Animator and a wired CharacterStats. Melee sets leve.instance.player
 * and gives the enemy its own stats with power 7 and powerr 4, so one attack costs 11. Soldier
 * gives an NPCBehaviour two patrol points behind it, frustum points ahead and a TTT at x 5. The
 * tests check expected values only after Host.Step or Host.Run.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ShooterTests : SceneTest
{
    static CharacterStats Player(float x = 0)
    {
        GameObject player = Box("Player", x, trigger: false);
        player.AddComponent<Animator>();
        return Wire(player.AddComponent<CharacterStats>());
    }

    [Fact]
    public void EnemyMMSpawnsWavesThatDoubleWhenNoEnemyIsLeft()
    {
        var spawner = Make<EnemyMM>();
        spawner.Time = 1;
        spawner.RespawnPoint = new[] { Make("point", 5).transform, Make("point", -5).transform };
        // The zombie template is inactive, and FindGameObjectsWithTag returns only active objects,
        // so the template is never counted among the spawned enemies.
        spawner.Zombie = Make("Enemy");
        spawner.Zombie.SetActive(false);
        Host.Run(5);
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(2, zombies.Length);
        // Every spawned enemy must stand on one of the two respawn points.
        Assert.All(zombies, z => Assert.Contains(z.transform.position, spawner.RespawnPoint.Select(p => p.position)));
        foreach (GameObject zombie in zombies) Object.Destroy(zombie);
        // With the first wave destroyed, ten seconds later there must again be exactly two.
        Host.Run(10);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }

    [Fact]
    public void MaaBulletsCostTheEnemy10AndTheLastKillsItForAScoreAnItemAndAnEffect()
    {
        GH gh = Wire(Make<GH>());
        var enemy = Wire(Body("Enemy", typeof(CapsuleCollider), typeof(NavMeshAgent), typeof(Animator)).AddComponent<Enemy>(), 30);
        // The item template sits at z 30, so an item found at the origin must be a spawned copy.
        enemy.items = new[] { Make("item", 0, 0, 30) };
        enemy.Death_Effect.tag = "fx";
        enemy.helth = 20;
        Host.Step();
        GameObject bullet = Box("maa", trigger: false);
        Host.Step();
        Assert.Equal(10, enemy.helth);
        // Unity's bool conversion is false once an object is destroyed, so this checks the bullet
        // was removed on the hit.
        Assert.False((bool)bullet);
        Assert.True(enemy.muzzleFlash.isPlaying);
        // The second bullet takes the last 10: the collider goes off, the agent stops, Die is set
        // and gh's score becomes 1.
        Box("maa", trigger: false);
        Host.Step();
        Assert.False(enemy.GetComponent<CapsuleCollider>().enabled);
        Assert.True(enemy.GetComponent<NavMeshAgent>().isStopped);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Die"));
        Assert.Equal(1, gh.theSScore);
        Assert.Contains(GameObject.FindGameObjectsWithTag("item"), i => i.transform.position == Vector3.zero);
        Assert.Contains(GameObject.FindGameObjectsWithTag("fx"), i => i.transform.position == Vector3.zero);
        AssertGoneAfter(enemy, 5);
    }

    [Fact]
    public void MMMVanishesOnItsFirstContactAndBbbOnAMaaHit()
    {
        GameObject shell = Box("shell", trigger: false);
        shell.AddComponent<Rigidbody>();
        // MMM is removed on its first contact with the wall, while the bbb target survives its own
        // wall and goes only when a maa box reaches it.
        shell.AddComponent<MMM>();
        GameObject target = Box("target", 5, trigger: false);
        target.AddComponent<bbb>();
        Box("wall", trigger: false);
        Box("wall", 5, trigger: false);
        Host.Step();
        Assert.False((bool)shell);
        Assert.True((bool)target);
        Box("maa", 5, trigger: false);
        Host.Step();
        Assert.False((bool)target);
    }

    static MonoBehaviour Melee(Type kind, float playerX)
    {
        Make<leve>().player = Player(playerX).transform;
        GameObject body = Body("Enemy", typeof(NavMeshAgent), typeof(Animator));
        // A stopping distance of 2 makes a player 4 away too far to attack and one 1 away close
        // enough.
        body.GetComponent<NavMeshAgent>().stoppingDistance = 2;
        CharacterStats own = Wire(body.AddComponent<CharacterStats>());
        own.power = 7;
        own.powerr = 4;
        // Returned as MonoBehaviour so one theory can drive both EnemySK and MADARA.
        return Wire((MonoBehaviour)body.AddComponent(kind));
    }

    [Theory]
    [InlineData(typeof(EnemySK))]
    [InlineData(typeof(MADARA))]
    public void MeleeEnemyChasesAttacksEvery3SecondsAndDamagesThePlayer(Type kind)
    {
        MonoBehaviour enemy = Melee(kind, 4);
        var anim = enemy.GetComponent<Animator>();
        Transform player = leve.instance.player;
        Host.Step();
        // Each step the agent's destination is set to the player's position.
        Assert.Equal(player.position, enemy.GetComponent<NavMeshAgent>().destination);
        Assert.False(anim.GetBool("Attack"));
        player.position = enemy.transform.position + new Vector3(1, 0, 0);
        Host.Step();
        Assert.True(anim.GetBool("Attack"));
        anim.ResetTrigger("Attack");
        // With the trigger cleared, no new attack comes within 2.9 seconds, but one does by 3.1.
        Host.Run(2.9f);
        Assert.False(anim.GetBool("Attack"));
        Host.Run(0.2f);
        Assert.True(anim.GetBool("Attack"));
        var stats = player.GetComponent<CharacterStats>();
        float health = stats.currentHealth;
        enemy.SendMessage("DamagePlayer");
        enemy.SendMessage("GiveDamage");
        // DamagePlayer and GiveDamage together cost 7 + 4 = 11.
        Assert.Equal(health - 11, stats.currentHealth);
        // The blood image's alpha is the health lost over 100.
        Assert.Equal((stats.maxHealth - stats.currentHealth) / 100f, stats.bloodImage.color.a);
    }

    [Fact]
    public void EnemySKTakes10FromPlayerHitsAnd5FromAkAndDiesAtZero()
    {
        var enemy = (EnemySK)Melee(typeof(EnemySK), 20);
        enemy.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        enemy.helth = 15;
        Host.Step();
        GameObject ak = Box("Ak");
        Host.Step();
        // An Ak hit takes 5 from 15; the Player box then takes the other 10, and the enemy dies
        // with AZ and Die set and its agent off.
        Assert.Equal(10, enemy.helth);
        Object.Destroy(ak);
        Box("Player");
        Host.Step();
        Assert.True(enemy.GetComponent<Animator>().GetBool("AZ"));
        Assert.True(enemy.GetComponent<Animator>().GetBool("Die"));
        Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
        AssertGoneAfter(enemy, 2.25f);
    }

    [Theory]
    [InlineData(typeof(EnemySK))]
    [InlineData(typeof(MADARA))]
    public void AnAkKillStopsTheMeleeEnemysChase(Type kind)
    {
        MonoBehaviour enemy = Melee(kind, 4);
        enemy.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        // helth is set through reflection, because the theory holds the enemy only as its Type.
        kind.GetField("helth").SetValue(enemy, 5);
        Host.Step();
        Box("Ak");
        Host.Step();
        Vector3 fallen = enemy.transform.position;
        Host.Run(1);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Die"));
        Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
        // After an Ak kill the body must stay where it fell for a full second.
        Assert.Equal(fallen, enemy.transform.position);
    }

    [Fact]
    public void EnemySKShowsGungEvery45SecondsAndShrEvery70AndFiresAtDsC()
    {
        var enemy = (EnemySK)Melee(typeof(EnemySK), 20);
        var gung = Field<GameObject>(enemy, "Gung");
        var shr = Field<GameObject>(enemy, "shr");
        gung.SetActive(false);
        shr.SetActive(false);
        // Gung shows by 45.1 seconds and is gone by 46.3; shr and shrB show by 70.1, and shr is
        // gone by 74.4.
        Host.Run(45.1f);
        Assert.True(gung.activeSelf);
        Host.Run(1.2f);
        Assert.False(gung.activeSelf);
        Host.Run(23.8f);
        Assert.True(shr.activeSelf && Field<GameObject>(enemy, "shrB").activeSelf);
        Host.Run(4.3f);
        Assert.False(shr.activeSelf);
        AssertFiredAt(enemy.buletC, enemy.DsC, enemy.fier);
    }

    [Fact]
    public void MADARAsOStopsTheChaseAAWidensItTo50AndFFiresAtDsCMA()
    {
        var enemy = (MADARA)Melee(typeof(MADARA), 4);
        var agent = enemy.GetComponent<NavMeshAgent>();
        enemy.O();
        Host.Step();
        // After O the destination is the enemy's own spot, so it stops chasing.
        Assert.Equal(enemy.transform.position, agent.destination);
        leve.instance.player.position = new Vector3(30, 0, 0);
        enemy.AA();
        Host.Step();
        // After AA a player 30 away is still chased.
        Assert.Equal(new Vector3(30, 0, 0), agent.destination);
        AssertFiredAt(enemy.buletCMA, enemy.DsCMA, enemy.F);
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
        // The ED trigger takes NAE from both current and maximum health and sets DAV, which clears
        // when the box leaves.
        Assert.Equal(health - stats.NAE, stats.currentHealth);
        Assert.Equal(max - stats.NAE, stats.maxHealth);
        Assert.True(anim.GetBool("DAV"));
        ed.transform.position = new Vector3(10, 0, 0);
        Host.Step();
        Assert.False(anim.GetBool("DAV"));
        stats.NAE1 = 7;
        Box("ED1");
        Host.Step();
        // ED1 with NAE1 at 7 takes 7 more on top and sets dav1.
        Assert.Equal(health - stats.NAE - 7, stats.currentHealth);
        Assert.True(anim.GetBool("dav1"));
    }

    [Fact]
    public void HealthRegainsTwoEvery10SecondsUpToACapOf100()
    {
        CharacterStats stats = Player();
        Host.Step();
        Assert.Equal((97f, 97), (stats.currentHealth, stats.maxHealth));
        Host.Run(10.1f);
        Assert.Equal(99, stats.maxHealth);
        Host.Run(10.1f);
        // 97 + 2 + 2 would be 101, so the cap holds health at 100 and the text shows "100".
        Assert.Equal((100f, 100), (stats.currentHealth, stats.maxHealth));
        Assert.Equal("100", stats.scoreText.text);
    }

    [Fact]
    public void DaAndNaHitsTakeNAEAndUpdateTheBloodImageAndNaRemovesThePlayer()
    {
        CharacterStats stats = Player();
        Host.Step();
        stats.ChangeHealth(-20);
        GameObject da = Box("da", trigger: false);
        Host.Step();
        // The da hit takes 3 from the maximum, 97 to 94; an alpha of 0.2 fits 3 taken from both
        // values, which keeps the 20 lost to ChangeHealth.
        Assert.Equal(97 - 3, stats.maxHealth);
        Assert.Equal(0.2f, stats.bloodImage.color.a, 4);
        Object.Destroy(da);
        Box("Na", trigger: false);
        Host.Step();
        Assert.Equal(91, stats.maxHealth);
        // Na takes another 3, to 91, and then removes the player's stats.
        Assert.False((bool)stats);
    }

    [Fact]
    public void AtZeroHealthTheEndPanelsShowAndTimeStopsTheFrameAfter()
    {
        CharacterStats stats = Player();
        var bar = Wire(Make<Image>().gameObject.AddComponent<healthUI>());
        Host.Step();
        // The bar's fill of 0.97 is 97 out of 100.
        Assert.Equal(0.97f, bar.GetComponent<Image>().fillAmount, 4);
        stats.ChangeHealth(-200);
        Host.Step();
        Assert.True(stats.yt.activeSelf && stats.SS.activeSelf && !stats.DD.activeSelf);
        Assert.True(bar.yt.activeSelf && bar.SS.activeSelf && !bar.DD.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Host.Step();
        // Time keeps running on the frame the panels appear and stops on the next one.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AnEnemyAtThePickupAdds20AmmoAndRemovesItAndLeavingHidesAmmo()
    {
        GameObject pickup = Box("pickup");
        var shooter = Make<ShootingA>();
        Wire(pickup.AddComponent<amoo>()).sh = shooter;
        GameObject enemy = Box("Enemy", trigger: false);
        Host.Step();
        Assert.Equal(20, shooter.backupAmmo);
        // The pickup adds 20 to backupAmmo and is destroyed.
        Assert.False((bool)pickup);

        GameObject other = Box("pickup", 10);
        enemy.transform.position = other.transform.position;
        Host.Step();
        // This amoo is only added after the enemy is already inside, and the enemy's leaving must
        // still hide ammo.
        var late = Wire(other.AddComponent<amoo>());
        enemy.transform.position = Vector3.zero;
        Host.Step();
        Assert.False(late.ammo.activeSelf);
    }

    static NPCBehaviour Soldier()
    {
        var npc = Body("ally", typeof(NavMeshAgent), typeof(Animator), typeof(BoxCollider)).AddComponent<NPCBehaviour>();
        // Both patrol points lie behind the soldier, on negative z, and the frustum points lie
        // ahead at z 20, 10 to each side.
        npc.patrolPoints = new[] { Make("point", 0, 0, -10), Make("point", 0, 0, -20) };
        npc.frustumPointA = Make("A", -10, 0, 20);
        npc.frustumPointB = Make("B", 10, 0, 20);
        npc.TTT = Make("TTT", 5);
        return Wire(npc, 40);
    }

    [Fact]
    public void SoldierStopsAndFacesTTTForAnEnemyInViewAndWalksOnWithoutOne()
    {
        NPCBehaviour npc = Soldier();
        GameObject enemy = Box("Enemy", 0, 0, 10, trigger: false);
        var agent = npc.GetComponent<NavMeshAgent>();
        Host.Step();
        Assert.Same(enemy, npc.closestEnemy);
        Assert.True(agent.isStopped);
        Assert.True(npc.GetComponent<Animator>().GetBool("AN"));
        // The soldier stands at the origin and TTT is at x 5, so turning toward it leaves forward
        // along +x.
        Assert.Equal(new Vector3(1, 0, 0), npc.transform.forward);
        Object.Destroy(enemy);
        Host.Run(0.1f);
        Assert.False(agent.isStopped);
        Assert.Empty(npc.currentEnemies);
        // Without an enemy it walks on toward the patrol points, which puts it below z 0.
        Assert.True(npc.transform.position.z < 0);
    }

    [Fact]
    public void SoldierIgnoresEnemiesOutsideItsViewAndBehindAWall()
    {
        NPCBehaviour npc = Soldier();
        // One enemy is behind the soldier and the other is at x 12, beyond the frustum's ±10, so
        // neither is taken.
        Box("Enemy", 0, 0, -5, trigger: false);
        Box("Enemy", 12, 0, 10, trigger: false);
        Host.Step();
        Assert.Null(npc.closestEnemy);
        Assert.False(npc.GetComponent<Animator>().GetBool("AN"));
        Box("Enemy", 0, 0, 10, trigger: false);
        // The wall at z 5 stands between the soldier and the enemy at z 10, so no enemy is seen
        // and the agent keeps moving.
        Box("wall", 0, 0, 5, trigger: false);
        Host.Step();
        Assert.Null(npc.closestEnemy);
        Assert.False(npc.GetComponent<NavMeshAgent>().isStopped);
    }

    [Fact]
    public void SoldierWalksItsPatrolPointsInALoop()
    {
        NavMeshAgent agent = Soldier().GetComponent<NavMeshAgent>();
        Host.Run(2.6f);
        // By 2.6 seconds it heads for the second point, and three seconds later it is back at the
        // first.
        Assert.Equal(-20, agent.destination.z);
        Host.Run(3);
        Assert.Equal(-10, agent.destination.z);
    }

    [Fact]
    public void SoldierTakes10AHitAndDiesAtZero()
    {
        NPCBehaviour npc = Soldier();
        npc.helth = 20;
        Host.Step();
        Box("maa", trigger: false);
        Host.Step();
        Assert.Equal(10, npc.helth);
        // A maa hit takes 10 from 20, plays dmd and sets AZ.
        Assert.True(npc.dmd.isPlaying && npc.GetComponent<Animator>().GetBool("AZ"));
        Box("mf", trigger: false);
        Host.Step();
        // The mf hit kills it, moves it to PR and sets Die.
        Assert.Equal(npc.PR.transform.position, npc.transform.position);
        Assert.True(npc.GetComponent<Animator>().GetBool("Die"));
        AssertGoneAfter(npc, 2.25f);

        NPCBehaviour other = Soldier();
        other.helth = 10;
        Box("maa", trigger: false);
        Host.Step();
        // A soldier with 10 health is removed by one maa hit, within that same step.
        Assert.False((bool)other);
    }

    [Fact]
    public void SoldierEventsFireAtDsLLAndSetItsSpeed()
    {
        NPCBehaviour npc = Soldier();
        Host.Step();
        AssertFiredAt(npc.buletLL, npc.DsLL, npc.Fi);
        Assert.True(npc.bull.isPlaying);
        // ppf sets the agent's speed to 0 and pp sets it to 3.5.
        npc.ppf();
        Assert.Equal(0, npc.GetComponent<NavMeshAgent>().speed);
        npc.pp();
        Assert.Equal(3.5f, npc.GetComponent<NavMeshAgent>().speed);
    }

    [Fact]
    public void POIPatrolsAt15SlowsForAStayingPlayerAndGoes9WhenItLeaves()
    {
        var guard = Body("guard", typeof(NavMeshAgent), typeof(BoxCollider)).AddComponent<POI>();
        // The far point at z -300 keeps the guard moving for the whole test.
        guard.points = new[] { Make("point", 0, 0, 3), Make("point", 0, 0, -300) };
        var agent = guard.GetComponent<NavMeshAgent>();
        Host.Run(0.5f);
        Assert.Equal(15, agent.speed);
        GameObject player = Box("Player");
        player.GetComponent<BoxCollider>().size = new Vector3(1000, 1000, 1000);
        Host.Run(0.3f);
        // The 1000-unit player box keeps the player inside, so the speed drops below 15 over 0.3
        // seconds; once the player leaves, it settles between 8.5 and 9.
        Assert.InRange(agent.speed, 11, 14);
        player.transform.position = new Vector3(1000, 0, 0);
        Host.Step();
        Assert.InRange(agent.speed, 8.5f, 9);
    }

    [Fact]
    public void POIpiiWalksAt08AndHaltsWhileACaBodyStays()
    {
        var walker = Body("walker", typeof(NavMeshAgent), typeof(Animator), typeof(BoxCollider)).AddComponent<POIpii>();
        walker.points = new[] { Make("point", 0, 0, 1), Make("point", 0, 0, -30) };
        var agent = walker.GetComponent<NavMeshAgent>();
        var anim = walker.GetComponent<Animator>();
        Host.Step();
        Assert.Equal(0.8f, agent.speed);
        Assert.True(anim.GetBool("wal"));
        GameObject ca = Box("ca");
        ca.GetComponent<BoxCollider>().size = new Vector3(50, 50, 50);
        Host.Run(0.04f);
        // While the large ca box stays around the walker, speed is 0 and wal is off; moving it
        // away restores 0.8 and wal.
        Assert.Equal(0, agent.speed);
        Assert.False(anim.GetBool("wal"));
        ca.transform.position = new Vector3(100, 0, 0);
        Host.Step();
        Assert.Equal(0.8f, agent.speed);
        Assert.True(anim.GetBool("wal"));
    }

    [Fact]
    public void HarrbrSwitchesOnExactlyOneItem()
    {
        var pick = Make<harrbr>();
        pick.items = new[] { Make(), Make(), Make() };
        foreach (GameObject item in pick.items) item.SetActive(false);
        Host.Step();
        // After one step, exactly one of the three hidden items must be active.
        Assert.Single(pick.items, i => i.activeSelf);
    }
}
