using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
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

    /// <summary>A new object with the tag and a component of each type.</summary>
    protected static GameObject Body(string tag, params System.Type[] parts)
    {
        GameObject body = Make(tag);
        foreach (System.Type part in parts) body.AddComponent(part);
        return body;
    }

    /// <summary>A unit box collider, a trigger unless asked otherwise, on a new object.</summary>
    protected static GameObject Box(string tag, float x = 0, float y = 0, float z = 0, bool trigger = true)
    {
        GameObject go = Make(tag, x, y, z);
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        return go;
    }

    static bool Serialized(FieldInfo f) => f.IsPublic || f.IsDefined(typeof(SerializeField));

    /// <summary>Sets each empty reference that a scene would fill, public or [SerializeField]: a
    /// new object at z of the field's name, with the engine component that the field asks for.
    /// References to scripts are left for the test to set.</summary>
    protected static T Wire<T>(T script, float z = 0) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            System.Type type = f.FieldType;
            if (f.GetValue(script) != null || !Serialized(f) || type.Assembly != typeof(GameObject).Assembly) continue;
            var go = new GameObject(f.Name);
            go.transform.position = new Vector3(0, 0, z);
            if (type == typeof(GameObject)) f.SetValue(script, go);
            else if (type == typeof(Transform)) f.SetValue(script, go.transform);
            else if (typeof(Component).IsAssignableFrom(type)) f.SetValue(script, go.AddComponent(type));
        }
        return script;
    }

    /// <summary>Steps until just before the time is up and sees the object still there, then sees
    /// it gone just after.</summary>
    protected static void AssertGoneAfter(Object obj, float seconds)
    {
        Host.Run(seconds - 0.1f);
        Assert.True((bool)obj);
        Host.Run(0.2f);
        Assert.False((bool)obj);
    }

    /// <summary>Fires and sees a copy of the prefab standing at the point.</summary>
    protected static void AssertFiredAt(GameObject prefab, Transform point, System.Action fire)
    {
        prefab.tag = "shot";
        point.position = new Vector3(0, 1, 0);
        fire();
        Assert.Contains(GameObject.FindGameObjectsWithTag("shot"), b => b != prefab && b.transform.position == point.position);
    }

    /// <summary>A [SerializeField] private reference of the script, as the scene set it.</summary>
    protected static T Field<T>(object script, string name) =>
        (T)script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
}
