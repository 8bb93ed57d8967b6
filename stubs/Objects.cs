// Stand-in for the engine (UnityEngine): objects, components and behaviours, only the members that
// the game and its start call. Engine.cs runs them; nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // A destroyed object tests false.
        public static implicit operator bool(Object o) => o is not null && o.Alive;
        internal virtual bool Alive => true;
        internal Object Copy() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Engine.Clone(original);
            Transform transform = ((Component)(Object)clone).transform;
            transform.position = position;
            transform.rotation = rotation;
            return clone;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

        public static void DontDestroyOnLoad(GameObject target) => target.persistent = true;

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string name;
        internal readonly List<Component> components = new List<Component>();
        // A prefab is a template: it and its children take no part in the game until cloned.
        internal bool prefab, persistent, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
        internal bool gone => destroyed || (transform.parent != null && transform.parent.gameObject.gone);
        internal bool live => !gone && !root.prefab;
        internal override bool Alive => !gone;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (live) Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Alive => !gameObject.gone;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: switching it sends no OnEnable or OnDisable, which Unity's enabled
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.routines.RemoveAll(c => c.owner == this);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: setting it keeps localPosition, so the world position changes, whereas
        /// Unity's parent setter keeps the world position.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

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

        public void Rotate(Vector3 eulers, Space relativeTo) =>
            rotation = relativeTo == Space.World ? Quaternion.Euler(eulers) * rotation : rotation * Quaternion.Euler(eulers);

        // Turns about the up axis only, the caterpillar's world being flat; a target straight above
        // or below leaves the rotation as it is.
        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.x != 0 || direction.z != 0)
                rotation = Quaternion.Euler(0, System.MathF.Atan2(direction.x, direction.z) * 180 / Mathf.PI, 0);
        }
    }

    public class Collider : Component { }

    // Its objects' behaviours get OnTriggerEnter once when two spheres start to overlap.
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Grid : Component
    {
        public Vector3 cellSize = new Vector3(1, 1, 1);

        public Vector3 GetCellCenterWorld(Vector3Int cell) => transform.position +
            new Vector3((cell.x + 0.5f) * cellSize.x, (cell.y + 0.5f) * cellSize.y, (cell.z + 0.5f) * cellSize.z);
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
