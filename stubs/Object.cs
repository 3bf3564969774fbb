// A stand-in for the Unity engine (not the engine): objects, components and their lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Unity's rule: a destroyed object is equal to null.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The rotation is ignored here; Unity applies it to the clone.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Clone(original, null, position);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, null);

        public static void Destroy(Object obj, float t = 0) => Host.Destroy(obj, t);

        /// <summary>
        /// Searches every object's components with no check of active state; Unity's default skips
        /// inactive objects.
        /// </summary>
        public static T FindAnyObjectByType<T>() where T : Object =>
            Host.objects.SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        // A new instance of each component, public and [SerializeField] fields copied,
        // references inside the hierarchy pointed at the clone.
        static T Clone<T>(T original, Transform parent, Vector3? position) where T : Object
        {
            var root = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = CopyHierarchy(root, map);
            foreach (var (from, to) in map)
                if (from is Component && !(from is Transform))
                    for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                            {
                                var value = field.GetValue(from);
                                // Values are assigned as they stand, so an array or list is shared
                                // with the original; Unity's serialization gives the clone its own
                                // copy.
                                field.SetValue(to, value is Object o && map.TryGetValue(o, out var inside) ? inside : value);
                            }
            clone.transform.parent = parent;
            if (position.HasValue)
                clone.transform.position = position.Value;
            foreach (var go in Host.Hierarchy(clone))
                Host.Wake(go);
            return (T)map[original];
        }

        static GameObject CopyHierarchy(GameObject from, Dictionary<Object, Object> map)
        {
            var to = new GameObject(from.name + "(Clone)") { layer = from.layer };
            to.activeSelf = from.activeSelf;
            to.transform.localPosition = from.transform.localPosition;
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (var component in from.components.Where(c => !(c is Transform)))
                map[component] = to.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            foreach (var child in from.transform.children)
                CopyHierarchy(child.gameObject, map).transform.parent = to.transform;
            return to;
        }
    }

    public sealed class GameObject : Object
    {
        public readonly Transform transform;
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        internal readonly List<Component> components = new List<Component>();
        internal bool awake, prefab;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Attach(new Transform());
            Host.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            var component = Attach(Activator.CreateInstance<T>());
            if (!Host.building && !prefab)
                Host.Wake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public void SetActive(bool value)
        {
            // Only sets the flag and prints here; Unity also calls OnEnable or OnDisable on the
            // object's behaviours.
            activeSelf = value;
            if (!Host.building)
                Host.Print((value ? "show " : "hide ") + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        // Setting the parent keeps the local position, so a child keeps its prefab offset.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Offsets simply add up here, with no parent rotation or scale, which Unity would
            // apply.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// The rotation is dropped in this stub.
        /// </summary>
        public void SetPositionAndRotation(Vector3 position, Quaternion rotation) => this.position = position;
    }

    public class Behaviour : Component
    {
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => ReferenceEquals(i.behaviour, this) && i.method == methodName);
    }

    public class ScriptableObject : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }
}
