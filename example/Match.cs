// The host's part for the football match: builds the scene from the real scripts in src/ on the
// engine stand-in (stubs/), as the engine would load it.
using UnityEngine;
using UnityEngine.UI;

public class Match
{
    public readonly football ball;
    public readonly GH gh;
    public readonly GHH ghh;
    public readonly GGG ggg;
    public readonly CK clock;
    public readonly GameObject centre;

    /// <summary>
    /// Only z is set, so every object sits on the line x = y = 0. The GameObject constructor
    /// registers each one with the host, so it is in the world at once.
    /// </summary>
    static GameObject Place(string name, float z, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(0, 0, z);
        return go;
    }

    static Text Label(string name) => Place(name, 0).AddComponent<Text>();

    /// <summary>
    /// The AudioSource is added before T so that the GetComponent calls below find it on the goal.
    /// Any Awake of T runs inside AddComponent, before the constructor fills T's fields, while
    /// Start waits for the first Host.Step.
    /// </summary>
    static T Goal<T>(string name, float z) where T : Component
    {
        GameObject goal = Place(name, z);
        var net = goal.AddComponent<BoxCollider>();
        net.size = new Vector3(6, 2, 1);
        net.isTrigger = true;
        goal.AddComponent<AudioSource>();
        return goal.AddComponent<T>();
    }

    public Match()
    {
        // Both goals share this centre object; the ball's PR is a different object, the player
        // spot at z = -3.
        centre = Place("PR", 0);
        GameObject ballObject = Place("ball", 0, "balll");
        ballObject.AddComponent<Rigidbody>();
        ballObject.AddComponent<BoxCollider>();
        ball = ballObject.AddComponent<football>();

        gh = Goal<GH>("goal GH", 20);
        gh.scoreText = Label("GH score");
        gh.bl = ballObject;
        gh.PR = centre;
        gh.gole = gh.GetComponent<AudioSource>();

        ghh = Goal<GHH>("goal GHH", -20);
        ghh.scoreText = Label("GHH score");
        ghh.bl = ballObject;
        ghh.PR = centre;
        ghh.gole = ghh.GetComponent<AudioSource>();

        ball.PPlayer = Place("PPlayer", -3);
        ball.PR = Place("player spot", -3);
        ball.TAGG = gh.transform;
        ball.enTAGG = ghh.transform;
        ball.FOR = 1;
        ball.shot = ballObject.AddComponent<AudioSource>();

        ggg = Place("result", 0).AddComponent<GGG>();
        ggg.gh = gh;
        ggg.ghh = ghh;
        ggg.F = Place("F", 0);
        ggg.A = Place("A", 0);
        ggg.T = Place("T", 0);

        clock = Place("clock", 0).AddComponent<CK>();
        clock.timeText = Label("clock text");
    }

    /// <summary>The player's SHM kick box, set down touching the ball.</summary>
    public GameObject Kick()
    {
        // With 1-unit boxes the kick box spans z -1.4 to -0.4 and the ball spans -0.5 to 0.5, so
        // they overlap by 0.1 and the next physics step sends a trigger Enter.
        GameObject kick = Place("kick box", -0.9f, "SHM");
        kick.AddComponent<BoxCollider>().isTrigger = true;
        return kick;
    }

    /// <summary>
    /// T is the fallback whenever neither F nor A is active, whether or not T itself is.
    /// </summary>
    public string Panel => ggg.F.activeSelf ? "F" : ggg.A.activeSelf ? "A" : "T";
}
