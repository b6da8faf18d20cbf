using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

public class PlayerTests : SceneTest
{
    static playersd Fighter()
    {
        GameObject player = Make("Player");
        player.AddComponent<Animator>();
        player.AddComponent<CharacterController>();
        var fighter = player.AddComponent<playersd>();
        fighter.muzzleFlash = Make<ParticleSystem>();
        fighter.fa = Make<AudioSource>();
        fighter.BOXSH = Make();
        fighter.KKK = Make();
        return fighter;
    }

    [Fact]
    public void FocusLocksTheCursorAndLosingItFreesIt()
    {
        Fighter();
        Host.Step();
        Host.Focus(true);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Host.Focus(false);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }
}
