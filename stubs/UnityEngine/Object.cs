// Stand-in for the Unity engine: objects, components, behaviours and transforms.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the original's whole GameObject, each component with its field values; references
        // to the original's own object and components point at the copy's. The copy joins the
        // running scene and starts on the next frame.
        public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
        {
            GameObject from = original.gameObject;
            GameObject copy = new GameObject(from.name) { tag = from.tag };
            var map = new Dictionary<object, object> { [from] = copy };
            foreach (Component c in from.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                if (clone is MonoBehaviour b) { b.started = false; }
                map[c] = clone;
                copy.components.Add(clone);
            }
            foreach (Component clone in copy.components)
            {
                for (System.Type type = clone.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(clone);
                        if (value != null && map.TryGetValue(value, out object mapped)) { field.SetValue(clone, mapped); }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Add(copy);
            return copy.transform;
        }

        // Takes the object out of the running scene at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T t) { return t; }
            }
            return null;
        }

        // The objects of the running scene that carry the tag.
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        // Turns the transform by degrees about an axis through point, carrying its position along.
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle * Mathf.Deg2Rad, axis);
            position = point + turn * (position + point * -1);
            rotation = turn * rotation;
        }

        // The old form: turns the transform in place by radians about an axis.
        public void RotateAround(Vector3 axis, float angle)
        {
            rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
    }
}
