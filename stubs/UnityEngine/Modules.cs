// Stand-in for the Unity engine: the navigation agent, UI graphics, pointer events and scene loading,
// written from what src/ calls. The agent has no mesh: it walks straight toward its destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3? target;
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool isStopped { get; set; }
        public bool autoBraking { get; set; } = true;
        public Vector3 velocity { get; private set; }

        public Vector3 destination
        {
            get => target ?? transform.position;
            set => target = value;
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Travel(float dt)
        {
            velocity = Vector3.zero;
            if (!enabled || isStopped || speed <= 0 || target == null) return;
            Vector3 way = destination - transform.position;
            float step = Mathf.Min(speed * dt, way.magnitude - stoppingDistance);
            if (step <= 0) return;
            velocity = way.normalized * (step / dt);
            transform.position += way.normalized * step;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount { get; set; } = 1;
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Host side: the build index of the scene last loaded, -1 before any; building
        /// the scene is the host's part.</summary>
        public static int loadedSceneIndex { get; private set; } = -1;
        public static void LoadScene(int sceneBuildIndex) => loadedSceneIndex = sceneBuildIndex;
    }
}
