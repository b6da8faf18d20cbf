using System.Reflection;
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

    /// <summary>A [SerializeField] private reference of the script, as the scene set it.</summary>
    protected static T Field<T>(object script, string name) =>
        (T)script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
}
