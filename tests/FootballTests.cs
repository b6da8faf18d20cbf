/*
 * Runs the match scripts in a stepped scene and checks what they leave behind: velocities, score
 * texts, active panels, time scale and cursor state. Each test builds its objects with Box, Make,
 * Body or Wire, advances with Host.Step or Host.Run, and then asserts. Ball and Round build the
 * two common setups. Order inside a test matters, because a value written between steps, such as a
 * score or timeRemaining, shows in the asserts only after the next Step.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.PlayerLoop;
using Xunit;
using Object = UnityEngine.Object;

public class FootballTests : SceneTest
{
    /// <summary>Added after the script under test, it reads the agent's speed in the same trigger
    /// messages, before the next Update sets it again.</summary>
    class SpeedProbe : MonoBehaviour
    {
        /// <summary>
        /// Set by the test to the agent on the same object, since the probe has no setup of its
        /// own.
        /// </summary>
        public NavMeshAgent agent;
        /// <summary>
        /// Starts at -1 so an assert can tell a probe that never got a trigger message from one
        /// that read a speed of zero.
        /// </summary>
        public float seen = -1;
        void OnTriggerStay(Collider other) => seen = agent.speed;
        void OnTriggerExit(Collider other) => seen = agent.speed;
    }

    /// <summary>
    /// Builds a solid "balll" box with a Rigidbody and the given kicking script, then returns the
    /// ball object, so callers reach the script or body with GetComponent.
    /// </summary>
    static GameObject Ball(Type script)
    {
        GameObject ball = Box("balll", trigger: false);
        ball.AddComponent<Rigidbody>();
        Wire(ball.AddComponent(script), 10);
        return ball;
    }

    [Fact]
    public void KickSendsTheBallIntoGHsGoalAndGGGShowsThePanel()
    {
        var match = new Match();
        match.Kick();
        // Steps until gh's theSScore leaves zero, but for no more than 2000 frames, so a ball that
        // never scores makes the asserts below fail instead of hanging the run.
        for (int frame = 0; frame < 2000 && match.gh.theSScore == 0; frame++) Host.Step();
        Assert.Equal("1", match.gh.scoreText.text);
        Assert.Equal("0", match.ghh.scoreText.text);
        // After the goal the ball is expected back exactly on match.centre.
        Assert.Equal(match.centre.transform.position, match.ball.transform.position);
        Assert.True(match.gh.gole.isPlaying);
        Assert.Equal("A", match.Panel);
        // Only the A panel may be showing; F and T must both stay hidden.
        Assert.False(match.ggg.F.activeSelf || match.ggg.T.activeSelf);
    }

    [Theory]
    [InlineData(typeof(football), "SHM", 1, 3, true)]
    [InlineData(typeof(football), "enSHM", 0, 2, false)]
    [InlineData(typeof(footballEN), "MKMK", 0, 2, true)]
    [InlineData(typeof(FOOTBALLENN), "MKMK", 0, 2, true)]
    [InlineData(typeof(footballFR), "FRSH", 0, 2, false)]
    [InlineData(typeof(footballkik), "KIK", 2, 3, true)]
    public void AKickBoxGivesTheBallAnImpulseTowardItsTarget(Type script, string tag, int least, int most, bool sound)
    {
        Rigidbody body = Ball(script).GetComponent<Rigidbody>();
        // An Untagged box first shows that the script ignores other tags, because the velocity
        // must still be zero after a step.
        GameObject other = Box("Untagged");
        Host.Step();
        Assert.Equal(Vector3.zero, body.velocity);
        // The decoy is removed before the tagged box is made, so only the tagged box can touch the
        // ball on the next step.
        Object.Destroy(other);
        Box(tag);
        Host.Step();
        // The impulse is expected purely along z, within least and most, and a whole number; for
        // football with "SHM" that means 1, 2 or 3.
        Assert.Equal(0, body.velocity.x);
        Assert.InRange(body.velocity.z, least, most);
        Assert.Equal(MathF.Round(body.velocity.z), body.velocity.z);
        // FindObjectOfType gives null when no AudioSource exists, and the ?. and ?? turn that into
        // "not playing".
        Assert.Equal(sound, Object.FindObjectOfType<AudioSource>()?.isPlaying ?? false);
    }

    [Theory]
    [InlineData(typeof(football), "SHOOT", 2)]
    [InlineData(typeof(football), "enSHOOT", 1)]
    [InlineData(typeof(footballEN), "eenSHOOT", 0.7f)]
    [InlineData(typeof(FOOTBALLENN), "eenSHOOT", 0.7f)]
    [InlineData(typeof(footballFR), "FRSHOOT", 0.7f)]
    public void AShootBoxPushesTheBallEveryStepItStaysInside(Type script, string tag, float push)
    {
        GameObject ball = Ball(script);
        // Only football has FOR, so only that script gets the value 2; the others keep their own
        // settings.
        if (ball.GetComponent<football>() is football kicker) kicker.FOR = 2;
        // A 100-unit box keeps the ball inside for the whole run, so every step counts as a stay.
        Box(tag).GetComponent<BoxCollider>().size = new Vector3(100, 100, 100);
        Host.Run(0.08f);
        // The run of 0.08 seconds is expected to give three pushes, so for football with "SHOOT" z
        // reaches 3 × 2 = 6, checked to 4 decimals.
        Assert.Equal(3 * push, ball.GetComponent<Rigidbody>().velocity.z, 4);
    }

    [Fact]
    public void FootballKeepsPPlayerAtPR()
    {
        var kicker = Ball(typeof(football)).GetComponent<football>();
        kicker.PR.transform.position = new Vector3(4, 0, 4);
        Host.Step();
        // One step after PR moves, PPlayer is expected at PR's new position.
        Assert.Equal(kicker.PR.transform.position, kicker.PPlayer.transform.position);
    }

    [Fact]
    public void BallEnteringGHHCountsItMovesItToPRAndPlaysTheGoalSound()
    {
        // The ball starts at x 10, outside the goal box at the origin, so nothing counts until it
        // is moved.
        GameObject ball = Box("balll", 10, trigger: false);
        var goal = Box("goal").AddComponent<GHH>();
        goal.bl = ball;
        Wire(goal, 5);
        // The Untagged box sits inside the goal, and DD must stay 0 with no sound, so only the
        // ball is counted.
        Box("Untagged");
        Host.Step();
        Assert.Equal(0, goal.DD);
        Assert.False(goal.gole.isPlaying);
        // Moving the ball onto the goal lets the next step's trigger message count it.
        ball.transform.position = goal.transform.position;
        Host.Step();
        Assert.Equal("1", goal.scoreText.text);
        Assert.Equal(goal.PR.transform.position, ball.transform.position);
        Assert.True(goal.gole.isPlaying);
    }

    [Fact]
    public void GGGShowsOnePanelForEachOutcomeAndSmCopiesTheCounts()
    {
        var match = new Match();
        var copy = Make<sm>();
        copy.gh = match.gh;
        copy.ghh = match.ghh;
        // Each tuple sets the two counts directly and names the panel expected: 0–1 gives F, 1–0
        // gives A and 2–2 gives T.
        foreach ((int home, int away, string panel) in new[] { (0, 1, "F"), (1, 0, "A"), (2, 2, "T") })
        {
            match.gh.theSScore = home;
            match.ghh.DD = away;
            Host.Step();
            Assert.Equal(panel, match.Panel);
            // Exactly one of the three panels may be active after each outcome, so a panel left on
            // from the previous pass would fail here.
            Assert.Single(new[] { match.ggg.F, match.ggg.A, match.ggg.T }, p => p.activeSelf);
            // copy reads the same gh and ghh, so its GG and gg must equal the counts just set.
            Assert.Equal((home, away), (copy.GG, copy.gg));
        }
    }

    [Fact]
    public void CKRunsTimeCountsUpAndShowsOneSecondAheadAsMinutesAndSeconds()
    {
        // Time is stopped first to show that CK restarts it at 1 on its first step.
        Time.timeScale = 0;
        CK clock = Wire(Make<CK>());
        Host.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("0:11", clock.timeText.text);
        clock.timeRemaining = 58.6f;
        // Trace: 58.6 plus the 0.5 step is 59.1, and one second ahead is 60.1, which shows as 1
        // minute and 0 seconds.
        Host.Step(0.5f);
        Assert.Equal("1:00", clock.timeText.text);
        clock.GAMEO();
        Host.Step(0.5f);
        // The expected text fits a count restarted at zero: 0.5 elapsed plus one second ahead is
        // 1.5, shown in whole seconds as 0:01.
        Assert.Equal("0:01", clock.timeText.text);
        clock.timeRemaining = 0;
        Host.Step();
        // Once timeRemaining is 0, the next step must leave timerIsRunning false.
        Assert.False(clock.timerIsRunning);
    }

    /// <summary>
    /// Gives refrsh its own CK and two wired counters, then hides II and im after wiring, so tests
    /// see refrsh switching them on rather than starting shown.
    /// </summary>
    static refrsh Round()
    {
        var round = Make<refrsh>();
        round.ck = Wire(Make<CK>());
        round.gh = Wire(Make<GH>());
        round.ghh = Wire(Make<GHH>());
        Wire(round);
        round.II.SetActive(false);
        round.im.SetActive(false);
        return round;
    }

    [Fact]
    public void RefrshLocksTheCursorEscapeFreesItAndTheClockEndsTheRoundAt300()
    {
        refrsh round = Round();
        Host.Step();
        // refrsh is expected to lock and hide the cursor on its first step.
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        Input.Press(KeyCode.Escape);
        Host.Step();
        // Escape shows II and VX, keeps xx hidden, frees the cursor and stops time.
        Assert.True(round.II.activeSelf && round.VX.activeSelf && !round.xx.activeSelf);
        Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
        Assert.Equal(0, Time.timeScale);
        // Hiding II by hand is enough for the next step to put time back to 1.
        round.II.SetActive(false);
        Host.Step();
        Assert.Equal(1, Time.timeScale);
        // A clock value of 300 ends the round, which shows xx and II, hides VX and stops time
        // again.
        round.ck.timeRemaining = 300;
        Host.Step();
        Assert.Equal(0, Time.timeScale);
        Assert.True(round.xx.activeSelf && round.II.activeSelf && !round.VX.activeSelf);
        Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
    }

    [Fact]
    public void ImPausesThenResetsCountsObjectsAndClock()
    {
        refrsh round = Round();
        // Every mover is placed at (3, 0, 0) so that the reset back to the origin can be seen.
        GameObject[] movers = { round.bl, round.plme, round.enme, round.an1, round.an2, round.m2, round.en2 };
        foreach (GameObject mover in movers) mover.transform.position = new Vector3(3, 0, 0);
        round.gh.theSScore = round.ghh.DD = 2;
        round.ck.timeRemaining = 200;
        Host.Step();
        // Im shows im and stops time at once, before any step.
        round.Im();
        Assert.True(round.im.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Time.timeScale is 0 during these runs, so the reset expected by 2.6 seconds can only
        // come from a wait that ignores time scale; at 2.3 seconds nothing has changed yet.
        Host.Run(2.3f);
        Assert.Equal((2, 0f), (round.gh.theSScore, Time.timeScale));
        Host.Run(0.3f);
        Assert.Equal((0, 0), (round.gh.theSScore, round.ghh.DD));
        Assert.All(movers, m => Assert.Equal(Vector3.zero, m.transform.position));
        // The clock is expected to have started again, with at most a second counted after the
        // reset.
        Assert.InRange(round.ck.timeRemaining, 0.1f, 1);
        Assert.False(round.im.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OTTShowsSC0AndSwitchesRefrshOffAndOPShowsII()
    {
        refrsh round = Round();
        Host.Step();
        round.OTT();
        Assert.True(round.SC0.activeSelf && !round.SC1.activeSelf && !round.II.activeSelf);
        // OTT also switches off refrsh's own object, yet OP is still called directly and must show
        // II and free the cursor.
        Assert.False(round.gameObject.activeSelf);
        round.OP();
        Assert.True(round.II.activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void BallZonesHideShowMoveAndSound()
    {
        // The solid ball starts at the origin, inside the hide and sound zones but outside the bra
        // zone at x 10 and the CACC zone at x -10.
        GameObject ball = Box("balll", trigger: false);
        var hide = Wire(Box("zone").AddComponent<LLBB>());
        var sound = Wire(Box("zone").AddComponent<audiooo>());
        var back = Wire(Box("zone", 10).AddComponent<bra>(), 20);
        back.bl = ball;
        var cover = Wire(Box("zone", -10).AddComponent<CACC>());
        // Started by hand, the sound must still be playing after the ball has stayed inside the
        // zone.
        sound.hh.Play();
        Host.Run(0.04f);
        Assert.False(hide.TTGT.activeSelf);
        Assert.True(sound.hh.isPlaying);
        // Moving to x 10 leaves the hide zone, so TTGT shows, and enters the bra zone, which was
        // wired with 20 and leaves the ball at z 20.
        ball.transform.position = new Vector3(10, 0, 0);
        Host.Step();
        Assert.True(hide.TTGT.activeSelf);
        Assert.Equal(20, ball.transform.position.z);
        // An ENB body at x -10 sits in the cover zone and hides BALL; moving it to the origin
        // takes it out, and BALL shows again.
        GameObject body = Box("ENB", -10, trigger: false);
        Host.Step();
        Assert.False(cover.BALL.activeSelf);
        body.transform.position = Vector3.zero;
        Host.Step();
        Assert.True(cover.BALL.activeSelf);
    }

    [Fact]
    public void RunnerSpeedsAreSetByTheirTriggersAndEachFrame()
    {
        var runner = Wire(Box("runner").AddComponent<balll>());
        var probe = runner.gameObject.AddComponent<SpeedProbe>();
        probe.agent = runner.SS;
        GameObject ball = Box("balll", trigger: false);
        Host.Run(0.04f);
        // Inside the stay message the runner's speed reads 4.35 while the ball sits in its box.
        Assert.Equal(4.35f, probe.seen);
        ball.transform.position = new Vector3(5, 0, 0);
        Host.Step();
        // The exit message reads 0, but the next Update has set 4.35 again by the time the step
        // returns.
        Assert.Equal(0, probe.seen);
        Assert.Equal(4.35f, runner.SS.speed);

        var box = Wire(Box("box", 20).AddComponent<BOOXFR>());
        var boxProbe = box.gameObject.AddComponent<SpeedProbe>();
        boxProbe.agent = box.SS;
        // An "ofSPE" box inside the trigger drives the speed to 0 during the stay.
        GameObject off = Box("ofSPE", 20);
        Host.Run(0.04f);
        Assert.Equal(0, boxProbe.seen);
        Object.Destroy(off);
        Box("SPE", 20);
        Host.Step();
        // Setting the speed to 1 between steps checks that the "SPE" stay and the frame update
        // both bring it back to 4.35.
        box.SS.speed = 1;
        Host.Step();
        Assert.Equal(4.35f, boxProbe.seen);
        Assert.Equal(4.35f, box.SS.speed);
    }

    [Fact]
    public void SembloAndNosembloSwitchTeams()
    {
        var team = Make<sm>();
        var en = team.gameObject.AddComponent<footballEN>();
        team.ENN = Make<FOOTBALLENN>();
        team.gh = Wire(Make<GH>());
        team.ghh = Wire(Make<GHH>());
        Wire(team);
        Host.Step();
        // semblo shows fdlk, hides fd, enables footballEN and disables ENN; nosemblo must undo
        // each of the four.
        team.semblo();
        Assert.True(team.fdlk.activeSelf && !team.fd.activeSelf && en.enabled && !team.ENN.enabled);
        team.nosemblo();
        Assert.True(!team.fdlk.activeSelf && team.fd.activeSelf && !en.enabled && team.ENN.enabled);
    }
}
