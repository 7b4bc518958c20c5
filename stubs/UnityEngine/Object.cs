// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): the hierarchy, activation and the script life cycle that the game's
// scripts rely on, run by Engine. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool Dead { get; set; }

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.Dead; }
        public static bool operator ==(Object a, Object b) { return (!a && !b) || ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object x ? this == x : o == null && !this; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = original.Copy();
            copy.name = original.name + "(Clone)";
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.All().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public static GameObject Find(string name)
        {
            // Compares the whole name only; Unity's GameObject.Find also reads a name containing
            // slashes as a path down the hierarchy.
            return Engine.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Activate(!was);
        }

        // Awake and OnEnable, or OnDisable, for this object and its active children.
        internal void Activate(bool on)
        {
            foreach (Behaviour b in components.OfType<Behaviour>().ToArray()) b.Activate(on);
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active) child.gameObject.Activate(on);
        }

        internal void Destroy()
        {
            if (activeInHierarchy) Activate(false);
            Kill();
            Engine.roots.Remove(this);
        }

        void Kill()
        {
            Dead = true;
            foreach (Transform t in transform.children) t.gameObject.Kill();
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name);
            copy.active = false;
            foreach (Component c in components.Skip(1)) copy.Add(c.Copy());
            foreach (Transform t in transform.children)
            {
                GameObject child = t.gameObject.Copy();
                child.transform.parent = copy.transform;
                child.active = t.gameObject.active;
            }
            return copy;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is Behaviour b) b.Activate(true);
            return c;
        }

        // Calls the named method on every component: the one that takes the value, else one that
        // takes no parameter.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo[] methods = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == methodName).ToArray();
                MethodInfo method = methods.FirstOrDefault(m => m.GetParameters().Length == 1 && value != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                    ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
                // A message that no component has a method for is skipped silently here, whereas
                // Unity's default SendMessage option logs an error.
                if (method != null) Engine.Call(() => method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value }));
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool Dead { get { return gameObject.Dead; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual Component Copy()
        {
            // References in the copy's fields to objects of the original hierarchy still point at
            // the original, unlike Unity's Instantiate, which redirects them to the matching
            // clones; only public array fields get their own copy.
            Component copy = (Component)MemberwiseClone();
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.GetValue(this) is Array a) f.SetValue(copy, a.Clone());
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
            }
        }

        internal bool isActiveAndEnabled { get { return isEnabled && !Dead && gameObject.activeInHierarchy; } }

        internal override Component Copy()
        {
            Behaviour copy = (Behaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }

        internal void Activate(bool on)
        {
            if (on && !awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (isEnabled && awoken) Call(on ? "OnEnable" : "OnDisable");
            if (!on) Engine.routines.RemoveAll(r => r.owner == this && r.body != null);
        }

        // Calls a parameterless method of the script by name, private ones too.
        internal void Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) Engine.Call(() => m.Invoke(this, null));
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, due = Time.clock + time, repeat = repeatRate, frame = -1 });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Routine r = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(r);
            Engine.Step(r);
            // The routine starts even on an inactive object, where Unity logs an error and starts
            // nothing, and the returned handle is tied to nothing, so it cannot be used to stop
            // this routine.
            return new Coroutine();
        }

        public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this && r.body != null); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// position and rotation are world values with no link to the parent, so moving or turning
        /// a parent leaves its children in place, unlike Unity, where children follow.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // Moves the object in the hierarchy; the scene builders set parents before activation.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this); else Engine.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null) value.children.Add(this); else Engine.roots.Add(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Searches only direct children by exact name; Unity's Transform.Find also accepts a path
        /// with slashes.
        /// </summary>
        public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
    }
}
