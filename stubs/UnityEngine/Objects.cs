// Stand-in for the Unity engine, which does not run here: objects, components, behaviours and the
// host's frame step, with only the members that src/ and its start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        // A component's name is its object's, as in Unity.
        public virtual string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { objectName = value; }
        }

        // A deep copy of a GameObject, its children and its components, named "<name>(Clone)".
        public static Object Instantiate(Object original)
        {
            // Only GameObjects are copied: passing a component throws here, where Unity would
            // clone its object and return the copied component.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static void Destroy(Object obj)
        {
            GameObject g = obj as GameObject;
            g.transform.SetParent(null, false);
            // Unity destroys at the end of the frame and also accepts a component. Here the object
            // and its children leave at once, so childCount drops during a loop, and anything but
            // a GameObject throws.
            g.Remove();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public static GameObject Find(string name)
        {
            return live.Find(g => g.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b)
                b.Call("Awake");
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject g = new GameObject(name);
            g.transform.SetParent(parent, false);
            g.transform.localPosition = transform.localPosition;
            g.transform.localScale = transform.localScale;
            foreach (Component c in components)
                if (!(c is Transform))
                    g.Attach(c.Clone());
            foreach (Transform child in transform.children)
                child.gameObject.Copy(g.transform);
            return g;
        }

        internal void Remove()
        {
            live.Remove(this);
            foreach (Transform child in transform.children)
                child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            Component c = (Component)MemberwiseClone();
            if (c is MonoBehaviour b)
                b.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentT;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        // Setting the parent keeps the world position, as in Unity.
        public Transform parent
        {
            get { return parentT; }
            set { Vector3 world = position; SetParent(value, false); position = world; }
        }

        // World position; this plain engine has no rotation and leaves scale out.
        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT == null ? value : value - parentT.position; }
        }

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (parentT != null)
                parentT.children.Remove(this);
            parentT = p;
            if (p != null)
                p.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string name)
        {
            return children.Find(t => t.gameObject.name == name);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Call(methodName));
        }

        // Runs to the first yield at once, then on from the host's frames.
        public void StartCoroutine(IEnumerator routine)
        {
            // Any yielded value except WaitForSeconds waits one frame, so a yielded nested
            // coroutine is not awaited as it would be in Unity.
            Engine.Step(this, routine);
        }

        internal object Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return m == null ? null : m.Invoke(this, null);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The host's part: run one frame, or clear the scene.
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeAt; }
        static List<Routine> routines = new List<Routine>();
        static float now;

        internal static void Step(MonoBehaviour owner, IEnumerator body)
        {
            if (!body.MoveNext())
                return;
            WaitForSeconds wait = body.Current as WaitForSeconds;
            routines.Add(new Routine { owner = owner, body = body, wakeAt = now + (wait == null ? 0f : wait.seconds) });
        }

        // Start once, Update on every behaviour, then coroutines: null waits a frame,
        // WaitForSeconds its time.
        public static void Frame()
        {
            now += Time.deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.live.ToArray())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour b)
                        behaviours.Add(b);
            foreach (MonoBehaviour b in behaviours)
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (MonoBehaviour b in behaviours)
                if (GameObject.live.Contains(b.gameObject))
                    b.Call("Update");
            foreach (Routine r in routines.ToArray())
                if (r.wakeAt <= now)
                {
                    routines.Remove(r);
                    if (GameObject.live.Contains(r.owner.gameObject))
                        Step(r.owner, r.body);
                }
        }

        public static void Clear()
        {
            GameObject.live.Clear();
            routines.Clear();
        }
    }
}
