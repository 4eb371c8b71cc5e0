// Stand-in for the Unity engine: objects, components, transforms and cloning.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Clones the original's object with its children and components. References inside the
        /// copy point at the copy's own parts; references to anything else are left alone.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var part in map.Values.OfType<Component>())
                for (var type = part.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(part) is Object value && map.TryGetValue(value, out var mapped))
                            field.SetValue(part, mapped);
            foreach (var behaviour in map.Values.OfType<MonoBehaviour>())
                Host.Awake(behaviour);
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            foreach (var part in source.components.Where(c => c is not Transform))
            {
                var clone = part.Copy();
                clone.gameObject = copy;
                clone.order = ++Host.order;
                if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                copy.components.Add(clone);
                map[part] = clone;
            }
            foreach (var child in source.transform.children.ToList())
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>The object goes, with its children, at the end of the frame.</summary>
        public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);

        /// <summary>Components of that type on active objects of the scene, in the order they were added.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component =>
            Host.objects.Where(o => o.InScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool template, destroyed, activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();

        internal bool InScene => !destroyed && !transform.root.gameObject.template;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>An Animation with a default clip plays it when its object becomes active.</summary>
        public bool active
        {
            get => activeSelf;
            set
            {
                bool waking = value && !activeSelf;
                activeSelf = value;
                var animation = GetComponent<Animation>();
                if (waking && animation?.clip != null) animation.Play(animation.clip);
            }
        }

        /// <summary>Awake runs at once when the object is active in the scene, else before its Start.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var part = new T { gameObject = this, order = ++Host.order };
            components.Add(part);
            if (part is MonoBehaviour behaviour) Host.Awake(behaviour);
            return part;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public Component[] GetComponentsInChildren(System.Type type) =>
            !activeInHierarchy ? new Component[0] :
            components.Where(type.IsInstanceOfType).Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren(type))).ToArray();

        /// <summary>An active object of the scene with that name, or null.</summary>
        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(o => o.name == name && o.InScene && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal int order;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public Renderer renderer => gameObject.renderer;
        /// <summary>Reads and sets the object's active flag.</summary>
        public bool active { get => gameObject.active; set => gameObject.active = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        /// <summary>
        /// A shallow copy of every field, private and unserialized ones included, so a list held in
        /// a field is shared with the original; Unity's Instantiate copies only serialized fields
        /// and gives the copy its own arrays and lists.
        /// </summary>
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: turning it on or off sends no OnEnable or OnDisable message, both of
        /// which Unity sends.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        /// <summary>
        /// Returns nothing, where Unity returns a Coroutine that StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    /// <summary>
    /// Position is kept relative to the parent, so a child moves with it. Rotation turns Translate;
    /// it does not turn the children.
    /// </summary>
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        /// <summary>
        /// Matches only a direct child's exact name; Unity's Transform.Find also takes a
        /// slash-separated path to a deeper child.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
    }

    /// <summary>
    /// Only Self exists here; Unity's Space also has World.
    /// </summary>
    public enum Space { Self }
}
