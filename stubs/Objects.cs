// Stand-in for Unity: objects, components, scripts and the transform hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            var copy = Copy(original as GameObject ?? (original as Component).gameObject, null, copies);
            foreach (var c in copies.Values.OfType<Component>())
            {
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && copies.TryGetValue(o, out var inCopy))
                        {
                            f.SetValue(c, inCopy);
                        }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The copy is always made active here, while Unity's Instantiate keeps the original's
            // active state.
            copy.SetActive(true);
            return (T)copies[original];
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.Attach(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and non-serialized ones too, and
                // shares lists and arrays with the original; Unity's Instantiate copies only
                // serialized fields and duplicates their collections.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
                copies[c] = k;
            }
            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        /// <summary>
        /// A component passed here throws InvalidCastException, where Unity would remove just that
        /// component.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).Mark();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.Live).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal bool Live => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.Live);

        public T AddComponent<T>() where T : Component, new()
        {
            // On an active object, Unity would call Awake and OnEnable here; this stub calls
            // neither.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        internal void Mark()
        {
            destroyed = true;
            foreach (var child in transform.children)
            {
                child.gameObject.Mark();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, Time.time + time, methodName));

        public void StartCoroutine(string methodName) => Engine.Step(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));

        public static void print(object message) => System.Console.WriteLine(message);
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal List<Transform> children = new List<Transform>();
        Transform up;

        public Vector3 position
        {
            // Parent scale is ignored here, whereas Unity scales localPosition by the parent's
            // scale.
            get => up == null ? localPosition : up.position + up.rotation * localPosition;
            set => localPosition = up == null ? value : up.rotation.inverse * (value - up.position);
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            set => localRotation = up == null ? value : up.rotation.inverse * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent
        {
            get => up;
            set => SetParent(value);
        }

        public void SetParent(Transform parent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            Attach(parent);
            position = p;
            rotation = r;
        }

        internal void Attach(Transform parent)
        {
            up?.children.Remove(this);
            up = parent;
            up?.children.Add(this);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            if (relativeTo == Space.World)
            {
                rotation = Quaternion.Euler(eulers) * rotation;
            }
            else
            {
                Rotate(eulers);
            }
        }

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = (worldPosition - position).normalized;
            if (d.magnitude > 0)
            {
                rotation = Quaternion.Euler(-System.MathF.Asin(d.y) * 180 / System.MathF.PI, System.MathF.Atan2(d.x, d.z) * 180 / System.MathF.PI, 0);
            }
        }
    }
}
