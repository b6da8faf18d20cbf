/*
 * Runs the player, camera and joystick scripts in a stepped scene. Stick gives each joystick a 100
 * × 100 background, so a drag of 50 reaches the edge; PushUp uses that to give a full upward push.
 * Fighter builds a playersd body with a switched-off BoxCollider child named "Collider", which the
 * attack test finds by that name. Moves are read after Host.Run, and the asserts use ranges or
 * decimal places wherever frame timing can shift the result.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.PlayerLoop;
using Xunit;

public class PlayerTests : SceneTest
{
    static T Stick<T>() where T : Joystick
    {
        var stick = Make<T>();
        stick.background = Make("background").AddComponent<RectTransform>();
        // With a 100-unit background the stick's radius is 50, which is why a 25-unit offset reads
        // as 0.5 below.
        stick.background.sizeDelta = new Vector2(100, 100);
        return stick;
    }

    static PointerEventData At(float x, float y) => new PointerEventData { position = new Vector2(x, y) };

    /// <summary>Puts the finger down on the stick and pushes it up, away from the camera.</summary>
    static void PushUp(Joystick stick)
    {
        stick.OnPointerDown(At(0, 0));
        stick.OnDrag(At(0, 50));
    }

    static playersd Fighter()
    {
        GameObject player = Body("Player", typeof(Animator), typeof(CharacterController));
        var fighter = player.AddComponent<playersd>();
        // The joystick must be set before Wire, since the fighter is only wired once its fields
        // are filled.
        fighter.jo = Stick<DynamicJoystick>();
        fighter.rotationSpeed = 540;
        GameObject box = Make("Collider");
        box.AddComponent<BoxCollider>().enabled = false;
        box.transform.parent = player.transform;
        return Wire(fighter);
    }

    [Fact]
    public void KeyboardWalkerMovesInItsOwnFrameAndJumps()
    {
        var walker = Body("Player", typeof(CharacterController), typeof(Animator)).AddComponent<playerMovement>();
        // Turning the body 90° about up makes its forward +x, so W has to move it along x to pass.
        walker.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        Host.Step();
        Input.Press(KeyCode.W);
        Host.Run(1);
        // One second of W is expected to cover 2 units along x and none along z.
        Assert.Equal(2, walker.transform.position.x, 2);
        Assert.Equal(0, walker.transform.position.z, 3);
        Input.Press(KeyCode.Space);
        Host.Step();
        Assert.True(walker.transform.position.y > 0);
        Input.Release(KeyCode.Space);
        // After Space is let go, a second of falling must land the controller back on the ground.
        Host.Run(1);
        Assert.True(walker.GetComponent<CharacterController>().isGrounded);
    }

    [Fact]
    public void WalkFlagsFollowTheKeysInTheOrderTheyAreWritten()
    {
        var anim = Body("Player", typeof(CharacterController), typeof(Animator)).AddComponent<playerMovement>().GetComponent<Animator>();
        Input.Press(KeyCode.W);
        Input.Press(KeyCode.A);
        Input.Press(KeyCode.Mouse0);
        Host.Step();
        // W, A and Mouse0 together set WalkWA, WalkA, WalkWAZ and GO, and Walk and WalkZ stay off.
        Assert.True(anim.GetBool("WalkWA") && anim.GetBool("WalkA") && anim.GetBool("WalkWAZ") && anim.GetBool("GO"));
        Assert.False(anim.GetBool("Walk") || anim.GetBool("WalkZ"));
        Input.Release(KeyCode.A);
        Input.Release(KeyCode.Mouse0);
        Input.Press(KeyCode.LeftShift);
        Host.Step();
        // With A and Mouse0 released and LeftShift held, WalkSH and WalkZ are on and Walk and
        // WalkWA are off.
        Assert.True(anim.GetBool("WalkSH") && anim.GetBool("WalkZ"));
        Assert.False(anim.GetBool("Walk") || anim.GetBool("WalkWA"));
    }

    [Fact]
    public void SeaTakesTheJumpAwayAndLeavingGivesJump13AndEventsSetSpeedAndGravity()
    {
        var walker = Body("Player", typeof(CharacterController), typeof(Animator)).AddComponent<playerMovement>();
        var anim = walker.GetComponent<Animator>();
        GameObject sea = Box("Sea");
        // While the body stays in the Sea box, jump must be 0 and sim set.
        Host.Run(0.04f);
        Assert.Equal(0, walker.jump);
        Assert.True(anim.GetBool("sim"));
        sea.transform.position = new Vector3(10, 0, 0);
        Host.Step();
        // Leaving the sea sets jump to 13 and FFF.
        Assert.Equal(13, walker.jump);
        Assert.True(anim.GetBool("FFF"));
        // SendMessage calls the event methods by name, as an animation event would: sss sets speed
        // 1, ssa sets 4 and gr sets gravity 16.5.
        walker.SendMessage("sss");
        Assert.Equal(1, walker.speed);
        walker.SendMessage("ssa");
        Assert.Equal(4, walker.speed);
        walker.SendMessage("gr");
        Assert.Equal(16.5f, walker.gravity);
    }

    [Fact]
    public void FighterMovesTheWayTheStickPointsTurnedByTheCameraAndTurnsToward()
    {
        playersd fighter = Fighter();
        fighter.mo = true;
        // The private camera transform is turned 90°, so an upward push must come out along +x.
        Field<Transform>(fighter, "cameraTransform").rotation = Quaternion.AngleAxis(90, Vector3.up);
        Host.Step();
        PushUp(fighter.jo);
        Host.Run(1);
        // A second of full push is expected to cover between 3.3 and 3.5 units on x and to leave
        // the fighter facing +x.
        Assert.InRange(fighter.transform.position.x, 3.3f, 3.5f);
        Assert.Equal(0, fighter.transform.position.z, 3);
        Assert.Equal(new Vector3(1, 0, 0), fighter.transform.forward);
        Assert.True(fighter.GetComponent<Animator>().GetBool("WalkW"));
    }

    [Fact]
    public void KickShowsKKKFor3SecondsAndBlocksASecondKick()
    {
        playersd fighter = Fighter();
        var anim = fighter.GetComponent<Animator>();
        Host.Step();
        Input.Press(KeyCode.V);
        Host.Step();
        Assert.True(fighter.KKK.activeSelf && anim.GetBool("si"));
        // The trigger is cleared by hand so that any second kick would show as si again.
        anim.ResetTrigger("si");
        Input.Release(KeyCode.V);
        Host.Run(1);
        Input.Press(KeyCode.Mouse1);
        Host.Step();
        // Mouse1 one second after the first kick must not set si, because the kick still blocks
        // it.
        Assert.False(anim.GetBool("si"));
        Host.Run(2);
        // Two more seconds, three in all, and KKK is hidden again.
        Assert.False(fighter.KKK.activeSelf);
    }

    [Fact]
    public void AttacksSwitchOnTheColliderForHalfASecondAndDoAttackFires()
    {
        playersd fighter = Fighter();
        var events = Make<AnimeCH>();
        events.pla = fighter;
        var box = fighter.transform.Find("Collider").GetComponent<BoxCollider>();
        Host.Step();
        // PlayAttack turns the child collider on at once, but the muzzle flash must not start from
        // it.
        events.PlayAttack();
        Assert.True(box.enabled);
        Assert.False(fighter.muzzleFlash.isPlaying);
        Host.Run(0.52f);
        // 0.52 seconds later the collider is off again.
        Assert.False(box.enabled);
        // After the PlayerAttack event has fired bulet at Ds, the collider is on again and the
        // muzzle flash is playing.
        AssertFiredAt(fighter.bulet, fighter.Ds, events.PlayerAttack);
        Assert.True(box.enabled && fighter.muzzleFlash.isPlaying);
    }

    [Fact]
    public void FocusLocksTheCursorAndLosingItFreesIt()
    {
        Fighter();
        Host.Step();
        // Focus changes drive the cursor: gaining focus locks it and losing it frees it.
        Host.Focus(true);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Host.Focus(false);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void HorseShowsHOForAPPBodyAndONAndOFFSwapRiders()
    {
        var horse = Body("horse", typeof(Animator), typeof(CharacterController), typeof(BoxCollider)).AddComponent<HORON>();
        // The horse's own box is a trigger, so a solid "PP" box at the origin is reported as
        // staying inside.
        horse.GetComponent<BoxCollider>().isTrigger = true;
        horse.horr = horse.gameObject.AddComponent<hormove>();
        horse.horr.jo = Stick<DynamicJoystick>();
        // hormove starts disabled so the test can check that ON enables it and OFF disables it
        // again.
        horse.horr.enabled = false;
        Wire(horse.horr);
        Wire(horse, 5);
        GameObject rider = Box("PP", trigger: false);
        Host.Step();
        Assert.True(horse.HO.activeSelf);
        rider.transform.position = new Vector3(10, 0, 0);
        Host.Step();
        Assert.False(horse.HO.activeSelf);
        horse.ON();
        Host.Step();
        // ON hides Player, shows Playerhor and caho and enables horr; Player is still placed at
        // PL.
        Assert.True(!horse.Player.activeSelf && horse.Playerhor.activeSelf && horse.caho.activeSelf && horse.horr.enabled);
        Assert.Equal(horse.PL.transform.position, horse.Player.transform.position);
        horse.OFF();
        // OFF reverses all four at once, with no step needed.
        Assert.True(horse.Player.activeSelf && !horse.Playerhor.activeSelf && !horse.caho.activeSelf && !horse.horr.enabled);
    }

    [Fact]
    public void HormoveRidesTheWayTheStickPoints()
    {
        var horse = Body("horse", typeof(Animator), typeof(CharacterController)).AddComponent<hormove>();
        horse.jo = Stick<DynamicJoystick>();
        horse.mo = true;
        Wire(horse);
        Host.Step();
        PushUp(horse.jo);
        Host.Run(1);
        // A second of full push moves the horse between 2.4 and 2.5 on z and shows hoor.
        Assert.InRange(horse.transform.position.z, 2.4f, 2.5f);
        Assert.True(horse.hoor.activeSelf);
        horse.ssppDown();
        Host.Run(1);
        // After ssppDown the next second adds about 9 more units, ending between 11.4 and 11.6.
        Assert.InRange(horse.transform.position.z, 11.4f, 11.6f);
    }

    [Fact]
    public void MouseButtonsSwapTheControlScriptsAndTheirFlags()
    {
        GameObject player = Body("Player", typeof(Animator), typeof(CharacterController), typeof(taggg));
        var walker = player.AddComponent<playerMovement>();
        var fighter = player.AddComponent<playersd>();
        fighter.jo = Stick<DynamicJoystick>();
        Wire(fighter);
        player.AddComponent<MOUSS>();
        var camera = Body("camera", typeof(Animator), typeof(moucam)).GetComponent<Animator>();
        var axes = Make<rb>();
        axes.animator = camera;
        Host.Step();
        Input.Press(KeyCode.Mouse1);
        Input.Press(KeyCode.D);
        Host.Step();
        // With Mouse1 held, MOUSS enables playerMovement and taggg and disables playersd.
        Assert.True(walker.enabled && player.GetComponent<taggg>().enabled && !fighter.enabled);
        Assert.True(player.GetComponent<Animator>().GetBool("mou") && camera.GetBool("mou"));
        // D alone is expected to give the camera animator an h of 1 and a v of 0 through rb.
        Assert.Equal((1f, 0f), (camera.GetFloat("h"), camera.GetFloat("v")));
        Input.Release(KeyCode.Mouse1);
        Host.Step();
        // Releasing Mouse1 swaps the scripts back and sets mou2 on both animators, clearing mou on
        // the camera.
        Assert.True(!walker.enabled && !player.GetComponent<taggg>().enabled && fighter.enabled);
        Assert.True(player.GetComponent<Animator>().GetBool("mou2") && camera.GetBool("mou2") && !camera.GetBool("mou"));
    }

    [Fact]
    public void FixedStickGivesTheOffsetOverTheRadiusAtMostOneAndZeroAfterRelease()
    {
        var stick = Stick<FixedJoystick>();
        Host.Step();
        stick.OnPointerDown(At(25, 0));
        // Touching at 25 on a 50 radius gives 0.5; dragging to -300 is clamped to length 1, and
        // releasing gives zero on both axes.
        Assert.Equal((0.5f, 0f), (stick.Horizontal, stick.Vertical));
        stick.OnDrag(At(0, -300));
        Assert.Equal((0f, -1f), (stick.Horizontal, stick.Vertical));
        stick.OnPointerUp(At(0, -300));
        Assert.Equal((0f, 0f), (stick.Horizontal, stick.Vertical));
    }

    [Fact]
    public void FloatingAndDynamicSticksShowTheirBackgroundWhereTouched()
    {
        var floating = Stick<FloatingJoystick>();
        var dynamic = Stick<DynamicJoystick>();
        Host.Step();
        Assert.False(floating.background.gameObject.activeSelf || dynamic.background.gameObject.activeSelf);
        floating.OnPointerDown(At(30, 40));
        Assert.True(floating.background.gameObject.activeSelf);
        // The floating background moves to the touch point, and a drag 50 up from it gives a
        // vertical of 1.
        Assert.Equal((30f, 40f), (floating.background.anchoredPosition.x, floating.background.anchoredPosition.y));
        floating.OnDrag(At(30, 90));
        Assert.Equal(1, floating.Vertical);
        floating.OnPointerUp(At(30, 90));
        Assert.False(floating.background.gameObject.activeSelf);

        dynamic.OnPointerDown(At(0, 0));
        dynamic.OnDrag(At(40, 0));
        // A drag of 40 stays inside the 50 radius, so the dynamic background does not move.
        Assert.Equal(0, dynamic.background.anchoredPosition.x);
        dynamic.OnDrag(At(150, 0));
        // A drag to 150 pulls the background to 100, which is 150 less the 50 radius, and the
        // horizontal is clamped to 1.
        Assert.Equal(100, dynamic.background.anchoredPosition.x);
        Assert.Equal(1, dynamic.Horizontal);
    }

    [Fact]
    public void JoystickPlayerExamplePushesItsBodyTheWayTheStickPoints()
    {
        var example = Make<JoystickPlayerExample>();
        example.variableJoystick = Stick<VariableJoystick>();
        example.rb = Make<Rigidbody>();
        example.speed = 10;
        Host.Step();
        PushUp(example.variableJoystick);
        Host.Run(1);
        Assert.Equal(0, example.rb.velocity.x);
        // Speed 10 with a full upward push gives a z velocity of 10 and no x.
        Assert.Equal(10, example.rb.velocity.z, 3);
    }

    [Fact]
    public void EnteringTheLevelSwapsCameraAndPlayer()
    {
        var drop = Wire(Make<jump>());
        drop.PPlayer.transform.parent = drop.CAM.transform;
        var plane = Wire(Make<DDDD>());
        plane.PLANE.transform.position = new Vector3(0, 50, 0);
        var spawn = Wire(Make<EEEEE>());
        spawn.PPlayer.SetActive(false);
        spawn.PR.transform.position = new Vector3(7, 0, 0);
        Host.Step();
        // Before any key, the drop and plane players are hidden, the plane player follows PLANE
        // and the spawn player stands at PR.
        Assert.False(drop.PPlayer.activeSelf || plane.PPlayer.activeSelf);
        Assert.Equal(plane.PLANE.transform.position, plane.PPlayer.transform.position);
        Assert.True(spawn.PPlayer.activeSelf);
        Assert.Equal(spawn.PR.transform.position, spawn.PPlayer.transform.position);
        Input.Press(KeyCode.F);
        Input.Press(KeyCode.E);
        Host.Step();
        // F and E show the players and hide the cameras, and the drop player is taken off the
        // camera.
        Assert.True(drop.PPlayer.activeSelf && !drop.CAM.activeSelf && drop.PPlayer.transform.parent == null);
        Assert.True(plane.PPlayer.activeSelf && !plane.CAM.activeSelf);
        plane.PLANE.transform.position = Vector3.zero;
        spawn.PR.transform.position = Vector3.zero;
        Host.Step();
        // Once entered, moving PLANE or PR must no longer carry the players along.
        Assert.NotEqual(plane.PLANE.transform.position, plane.PPlayer.transform.position);
        Assert.NotEqual(spawn.PR.transform.position, spawn.PPlayer.transform.position);
    }

    [Fact]
    public void PlanFliesForwardAndIsGone110SecondsLaterAndSpedMovesForward()
    {
        var flight = Make<plan>();
        flight.tt = 10;
        flight.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        var mover = Make<sped>();
        Host.Run(1);
        // tt 10 with a +x facing gives 10 units along x after one second; sped covers 5 along z
        // and must have a Rigidbody.
        Assert.Equal(10, flight.transform.position.x, 3);
        Assert.Equal(5, mover.transform.position.z, 3);
        Assert.NotNull(mover.GetComponent<Rigidbody>());
        // One second has already passed, so 109 more makes the 110 in the test's name.
        AssertGoneAfter(flight, 109);
    }

    [Fact]
    public void CNSetsANWhileAnHHBodyStays()
    {
        var anim = Body("door", typeof(Animator), typeof(BoxCollider), typeof(CN)).GetComponent<Animator>();
        Box("HH");
        Host.Step();
        // The HH box is only reported on the second step, so AN is still off after the first.
        Assert.False(anim.GetBool("AN"));
        Host.Step();
        Assert.True(anim.GetBool("AN"));
    }
}
