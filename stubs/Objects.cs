// Stand-in for the engine's object model (Object, GameObject, Component, MonoBehaviour, Transform,
// RectTransform, Camera), written for this project: objects live in Engine's scene list, and the
// frame loop in Engine.cs delivers their messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, == is not overloaded here, so a destroyed object still compares unequal to
    /// null; only the engine's own destroyed flag marks it.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        /// <summary>Takes obj away at the end of the frame once t seconds have passed; a later call changes nothing.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (!Engine.destroys.Any(d => d.obj == obj))
                Engine.destroys.Add((obj, Time.time + t));
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            T copy = Copy(original, out GameObject made);
            made.transform.parent = parent;
            parent.children.Add(made.transform);
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Copy(original, out GameObject made);
            made.transform.position = position;
            made.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Copies the original's GameObject with each component's field values; returns the copy's counterpart of original.</summary>
        static T Copy<T>(T original, out GameObject made) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            made = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
            made.components.Clear();
            Object result = made;
            foreach (Component c in source.components)
            {
                // Fields are copied shallowly, so those pointing at the source's own components
                // still point at them, unlike Unity, which redirects such references to the
                // copies.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = made;
                made.components.Add(clone);
                if (clone is Transform t)
                {
                    made.transform = t;
                    t.parent = null;
                    // The copy starts with no children, unlike Unity, which copies the whole
                    // hierarchy under the original.
                    t.children = new List<Transform>();
                }
                if (clone is MonoBehaviour b)
                    b.started = false;
                if (c == (Object)original)
                    result = clone;
            }
            return (T)result;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; internal set; }
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform t)
            {
                if (transform != null)
                {
                    t.localPosition = transform.localPosition;
                    t.localRotation = transform.localRotation;
                    components.Remove(transform);
                }
                transform = t;
            }
            components.Add(c);
            return c;
        }

        /// <summary>Calls methodName, private too, on each behaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no behaviour has is skipped in silence, unlike Unity, whose default
            // for SendMessage logs an error when nothing receives it.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now, then one step a frame after Update.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // The yielded value is never read, so each yield, a wait for seconds included, pauses
            // exactly one frame, unlike Unity.
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine));
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void Translate(Vector3 translation) => position += rotation * translation;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
        public Transform GetChild(int index) => children[index];

        /// <summary>Keeps the world position and rotation.</summary>
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition;
    }

    public class Camera : Component
    {
        public static Camera main => Engine.Active<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
    }
}
