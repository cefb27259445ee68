// A plain stand-in for the Unity engine's objects and components, written from the scripts' calls.
// A sound prints a line; physics is box overlap (see Engine.cs).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Copies the object with its components, active; fields that point at the original
        /// object or its components point at the copy's.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            var map = new Dictionary<object, object> { [source] = copy };
            copy.components.Clear();
            foreach (var c in source.components)
                copy.components.Add((Component)(map[c] = c.Clone()));
            foreach (var c in copy.components)
                for (var type = c.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(c) is Object value && map.TryGetValue(value, out var mapped))
                            field.SetValue(c, mapped);
            return (T)(original is GameObject ? copy : map[original]);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var transform = (copy as GameObject)?.transform ?? (copy as Component).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        /// <summary>The object gets no more messages and is removed at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => obj.destroyed = true;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal bool destroyed;
        internal readonly List<Component> components = new();

        /// <summary>A new object of the loaded scene, with its transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;
        public void SetActive(bool value) => activeSelf = value;

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeSelf && !o.destroyed);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        /// <summary>The local up axis, turned by the z angle.</summary>
        public Vector3 up => new Vector3(-System.MathF.Sin(rotation.angle / Mathf.Rad2Deg), System.MathF.Cos(rotation.angle / Mathf.Rad2Deg));
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public Vector2 position { get => transform.position; set => transform.position = value; }
        /// <summary>The z angle in degrees, shared with the transform.</summary>
        public float rotation { get => transform.rotation.angle; set => transform.rotation = new Quaternion { angle = value }; }
        /// <summary>An impulse on a mass of 1.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
        public void MovePosition(Vector2 position) => this.position = position;
    }

    public enum ForceMode2D { Impulse }

    /// <summary>An axis-aligned box round the object's position.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class ParticleSystem : Component { }

    public class AudioSource : Component
    {
        public void Play() => System.Console.WriteLine("(sound) " + gameObject.name);
    }

    /// <summary>An orthographic camera over a fixed screen.</summary>
    public class Camera : Component
    {
        const float pixelsPerUnit = 20;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(
            transform.position.x + (position.x - Screen.width / 2f) / pixelsPerUnit,
            transform.position.y + (position.y - Screen.height / 2f) / pixelsPerUnit);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
