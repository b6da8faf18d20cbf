using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

// The engine's state is static, as the engine's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world on the engine stand-in and plays the host.</summary>
public abstract class SceneTest
{
    protected SceneTest() => Host.Reset();

    /// <summary>A new object with the tag at the point.</summary>
    protected static GameObject Make(string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(tag) { tag = tag };
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A new object with the tag at the point and a component of type T.</summary>
    protected static T Make<T>(string tag = "Untagged", float x = 0, float y = 0, float z = 0) where T : Component =>
        Make(tag, x, y, z).AddComponent<T>();

    /// <summary>A unit box collider, a trigger unless asked otherwise, on a new object.</summary>
    protected static GameObject Box(string tag, float x = 0, float y = 0, float z = 0, bool trigger = true)
    {
        GameObject go = Make(tag, x, y, z);
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        return go;
    }
}
