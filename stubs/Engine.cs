// A stand-in for the Unity engine (not the engine): time, input, logs, settings, and what a player
// sees and hears, printed as one line each.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 every frame in this stub; Unity's deltaTime varies with the frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public enum KeyCode { Space, J, R, LeftShift, LeftArrow, RightArrow, Mouse0 }

    public static class Input
    {
        /// <summary>
        /// Only the arrow keys count, with no smoothing, and any other axis name gives 0 here;
        /// Unity smooths Horizontal and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) =>
            axisName != "Horizontal" ? 0 : (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
        public static bool GetKey(KeyCode key) => Host.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Host.heldBefore.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print("log " + message);
        public static void LogError(object message) => Host.Print("error " + message);
    }

    public static class Application
    {
        public static void Quit()
        {
            Host.Print("quit");
            Host.Quit = true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this run here, while Unity saves them between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Gizmos
    {
        public static Color color;
        /// <summary>
        /// Draws nothing in this stub; Unity draws the sphere in the Scene view.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class MeshRenderer : Component
    {
        public Material sharedMaterial = new Material();
        Material instance;
        // As in Unity, the first use of material gives this renderer its own copy.
        public Material material => instance ??= new Material { color = sharedMaterial.color };
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Host.Print($"{gameObject.name} trigger {name}");
        public void SetBool(string name, bool value) => Host.Print($"{gameObject.name} {name} {value}");
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Host.Print("sound " + clip.name);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public float duration = 1;
        public event System.Action<PlayableDirector> stopped;
        float playedAt = -1;

        public void Play()
        {
            if (playedAt >= 0)
                return;
            playedAt = Time.time;
            Host.Print($"timeline {gameObject.name} plays");
        }

        void Update()
        {
            if (playedAt >= 0 && Time.time - playedAt >= duration - 1e-4f)
            {
                playedAt = -1;
                stopped?.Invoke(this);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        Sprite shown;
        public Sprite sprite { get => shown; set { shown = value; Host.Print($"image {gameObject.name}: {value?.name}"); } }
    }
}

namespace UnityEngine.UIElements
{
    // MeleeAttack.cs names this namespace in a using; nothing in it is called.
    internal static class Namespace { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        string shown;
        public string text { get => shown; set { shown = value; UnityEngine.Host.Print($"text {gameObject.name}: {value}"); } }
    }
}

namespace Unity.Cinemachine
{
    public class CinemachineImpulseDefinition
    {
        public float ImpulseDuration = 0.2f;
    }

    public class CinemachineImpulseSource : UnityEngine.Behaviour
    {
        public CinemachineImpulseDefinition ImpulseDefinition = new CinemachineImpulseDefinition();

        public void GenerateImpulseAt(UnityEngine.Vector3 position, UnityEngine.Vector3 velocity) =>
            UnityEngine.Host.Print($"camera shake {velocity} for {ImpulseDefinition.ImpulseDuration}s");
    }
}
