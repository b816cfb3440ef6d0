// Stand-in for Unity's UnityEngine core objects (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, ScriptableObject). Unity can't run here: this plain engine keeps
// the members that the game's scripts call and lets Engine run their messages headless.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object equals null, as the scripts' "instance == null" checks expect.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// The rotation argument is ignored and copies keep no rotation, unlike Unity, which
        /// applies it.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, position, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, null, parent); }
        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }
        public static void DontDestroyOnLoad(Object target) { Engine.Keep(target); }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool prefab, kept;
        public bool activeSelf = true;
        public int layer;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.all.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool live { get { return !destroyed && !transform.root.gameObject.prefab; } }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Wake(this, false);
            return c;
        }
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Wake(this, true);
            if (was && !activeInHierarchy) Engine.Sleep(this);
        }
        // The start's prefabs: kept out of the frame loop; their copies are live.
        public GameObject MarkPrefab() { prefab = true; return this; }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // World position is the parent's position plus localPosition, with no parent rotation
            // or localScale applied, unlike Unity. A child at localPosition (1,0,0) under a parent
            // at (2,0,0) with localScale 2 is at (3,0,0) here and at (4,0,0) in Unity.
            get { return parentT == null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT == null ? value : value - parentT.position; }
        }
        public Transform parent { get { return parentT; } }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p)
        {
            var world = position;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            position = world;
        }
        public void Translate(Vector3 translation) { position += translation; }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    Engine.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    public class ScriptableObject : Object { }

    public class SerializeField : System.Attribute { }

    public class CreateAssetMenu : System.Attribute
    {
        public string fileName, menuName;
        public int order;
    }
}
