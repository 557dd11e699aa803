// Stand-in for the Unity engine: objects, components and behaviours, only as far as the game's scripts use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        internal bool Dead => this is Component c ? c.gameObject.destroyed : destroyed;

        public static bool operator ==(Object a, Object b) => ReferenceEquals(a is null || a.Dead ? null : a, b is null || b.Dead ? null : b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, ((GameObject)(Object)original).transform.position);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, null, position);

        static T Clone<T>(T original, Transform parent, Vector3? position) where T : Object
        {
            GameObject copy = Copy((GameObject)(Object)original, parent);
            copy.SetActive(true);
            if (position.HasValue) copy.transform.position = position.Value;
            Engine.Awake(copy);
            return (T)(Object)copy;
        }

        // Copies the public fields of every component and the children; private state starts anew.
        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            foreach (Component c in original.components.Skip(1))
            {
                Component made = copy.Add((Component)System.Activator.CreateInstance(c.GetType()));
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    f.SetValue(made, f.GetValue(c));
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Active().SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public bool CompareTag(string value) => tag == value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.owner = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public string tag { get => owner.tag; set => owner.tag = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>A child keeps its offset from its parent, so it moves with it.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }
}
