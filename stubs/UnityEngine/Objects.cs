// Stand-in for the Unity engine's scripting API (UnityEngine), which no registry serves: not the
// engine, only the members that the scripts and the example call. Objects, components and scripts,
// run frame by frame by Application.Frame.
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

        // A destroyed object reads as false, as the engine's own objects do.
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        /// <summary>
        /// Unlike Unity, which copies the original with its components, this gives a new empty
        /// GameObject that has only a Transform.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// With no delay the object is killed at once. Unity only destroys it after the current
        /// update loop.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (t <= 0)
                obj.Kill();
            else
                Time.Later(t, null, () => { if (obj) obj.Kill(); });
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
        }

        internal virtual void Kill()
        {
            destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true)
        {
        }

        // A prefab loaded from Resources is not part of the scene.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
                scene.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool Kept
        {
            get { return kept || (transform.parent != null && transform.parent.gameObject.Kept); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// Names are compared whole, so a "/" path matches nothing here. Unity's Find treats "/" as
        /// a path into the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.name = name;
            c.gameObject = this;
            components.Add(c);
            var script = c as MonoBehaviour;
            if (script != null)
                script.Call("Awake");
            return c;
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var script in GetComponents<MonoBehaviour>())
                received |= script.Call(methodName);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal override void Kill()
        {
            foreach (var child in scene.Where(g => g.transform.parent == transform).ToArray())
                child.Kill();
            foreach (var c in components.ToArray())
                c.Kill();
            scene.Remove(this);
            base.Kill();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        internal override void Kill()
        {
            base.Kill();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

        internal bool Live
        {
            get { return enabled && !destroyed && gameObject.activeInHierarchy; }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            Time.Later(time, this, () => Call(methodName), -1, methodName);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Time.Later(time, this, () => Call(methodName), repeatRate, methodName);
        }

        public void CancelInvoke(string methodName)
        {
            Time.Cancel(this, methodName);
        }

        // Calls the script's own method of that name; an exception is logged and the frame goes on,
        // as in the engine.
        internal bool Call(string method)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null)
                return false;
            try
            {
                m.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        /// <summary>
        /// Only OnDisable is called. Unity also calls OnDestroy on a destroyed script.
        /// </summary>
        internal override void Kill()
        {
            if (Live)
                Call("OnDisable");
            base.Kill();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        /// <summary>
        /// A plain field here: setting it leaves position unchanged, and children do not move with
        /// their parent, unlike Unity.
        /// </summary>
        public Transform parent;

        // Turns about the vertical axis (yaw) and then the sideways one (pitch) to face the point.
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            double yaw = Math.Atan2(d.x, d.z) / 2, pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) / 2;
            rotation = new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
                (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
        }
    }
}
