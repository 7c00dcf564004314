// Stand-in for the Unity engine's object model: UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform and RectTransform. No rendering, physics or sound output;
// the messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) are found by
// reflection, as Unity does, and EngineLoop runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        // A component's name is its GameObject's.
        public string name
        {
            get { return this is Component ? ((Component)this).gameObject.name : objectName; }
            // Setting the name on a component stores it where the getter never reads it, so the
            // GameObject keeps its name. In Unity, setting a component's name renames its
            // GameObject.
            set { objectName = value; }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // The copy keeps the source's name, whereas Unity's Instantiate appends "(Clone)".
            // Each component is a memberwise copy, so a list or array field stays shared with the
            // original; Unity gives the copy its own.
            GameObject copy = source.CopyTree(map);
            foreach (Object o in map.Values)
            {
                Component c = o as Component;
                if (c != null)
                {
                    c.Remap(map);
                }
            }
            copy.PutInScene();
            if (copy.activeInHierarchy)
            {
                EngineLoop.OnActiveChanged(copy, true);
            }
            return (T)map[original];
        }

        /// <summary>
        /// Destruction happens at once here, and a destroyed object still compares unequal to null.
        /// Unity delays destruction until after the current Update loop and makes == null true for
        /// a destroyed object.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f)
            {
                EngineLoop.DestroyLater(obj, t);
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.DestroyTree();
            }
            else if (obj is Component)
            {
                // An enabled component gets no OnDisable before OnDestroy here, and its coroutines
                // are not stopped. Unity sends OnDisable first and stops them.
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
                EngineLoop.Send(c, "OnDestroy");
                c.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // There are no scene changes here: nothing to do.
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        bool isActive = true;
        RectTransform rect;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            rect = new RectTransform();
            rect.gameObject = this;
            components.Add(rect);
            if (inScene)
            {
                PutInScene();
            }
        }

        public Transform transform { get { return rect; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return isActive; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && isActive && (rect.parent == null || rect.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (isActive == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            isActive = value;
            if (inScene && was != activeInHierarchy)
            {
                EngineLoop.OnActiveChanged(this, !was);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T)
                {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in rect)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && inScene && activeInHierarchy)
            {
                mb.Wake();
            }
            return c;
        }

        internal void PutInScene()
        {
            inScene = true;
            if (rect.parent == null)
            {
                EngineLoop.roots.Add(this);
            }
            foreach (Transform child in rect)
            {
                child.gameObject.PutInScene();
            }
        }

        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name, false);
            copy.isActive = isActive;
            copy.components.Clear();
            map[this] = copy;
            foreach (Component c in components)
            {
                Component cc = c.CopyTo(copy);
                map[c] = cc;
                copy.components.Add(cc);
            }
            copy.rect = (RectTransform)map[rect];
            foreach (Transform child in rect)
            {
                child.gameObject.CopyTree(map).transform.SetParent(copy.rect);
            }
            return copy;
        }

        internal void DestroyTree()
        {
            if (destroyed)
            {
                return;
            }
            if (inScene && activeInHierarchy)
            {
                EngineLoop.OnActiveChanged(this, false);
            }
            foreach (Transform child in rect)
            {
                child.gameObject.DestroyTree();
            }
            foreach (Component c in components.ToArray())
            {
                EngineLoop.Send(c, "OnDestroy");
                c.destroyed = true;
            }
            rect.SetParent(null);
            EngineLoop.roots.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal virtual Component CopyTo(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }

        // A copied field that points inside the copied tree points at the copy.
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Object value = f.GetValue(this) as Object;
                    if (value != null && map.ContainsKey(value))
                    {
                        f.SetValue(this, map[value]);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Changing this field sends no OnEnable or OnDisable, unlike Unity's enabled property,
        /// which sends them.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal object wait;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                EngineLoop.Send(this, "Awake");
            }
            if (enabled)
            {
                EngineLoop.Send(this, "OnEnable");
            }
        }

        internal override Component CopyTo(GameObject go)
        {
            MonoBehaviour mb = (MonoBehaviour)base.CopyTo(go);
            mb.awoken = false;
            mb.started = false;
            mb.coroutines = new List<Coroutine>();
            return mb;
        }

        // Runs the routine up to its first yield at once, as Unity does.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The routine starts even when the GameObject is inactive, whereas Unity refuses and
            // logs an error.
            Coroutine c = new Coroutine { routine = routine };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }

        internal void Resume(Coroutine c)
        {
            if (c.routine.MoveNext())
            {
                c.wait = c.routine.Current;
            }
            else
            {
                coroutines.Remove(c);
            }
        }

        internal void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!coroutines.Contains(c))
                {
                    continue;
                }
                // Only a WaitForSeconds is waited on. Any other yielded value, a nested coroutine
                // included, resumes the routine on the next frame, whereas Unity waits for a
                // nested coroutine to finish.
                WaitForSeconds w = c.wait as WaitForSeconds;
                if (w != null && !w.Elapse())
                {
                    continue;
                }
                Resume(c);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal override Component CopyTo(GameObject go)
        {
            Transform copy = (Transform)Activator.CreateInstance(GetType());
            copy.gameObject = go;
            copy.localPosition = localPosition;
            copy.localRotation = localRotation;
            copy.localScale = localScale;
            RectTransform rt = this as RectTransform;
            if (rt != null)
            {
                ((RectTransform)copy).anchoredPosition = rt.anchoredPosition;
                ((RectTransform)copy).sizeDelta = rt.sizeDelta;
            }
            return copy;
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        // Keeps the local values (a stand-in's simplification of worldPositionStays).
        public void SetParent(Transform newParent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                EngineLoop.roots.Remove(gameObject);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else if (gameObject.inScene && !gameObject.destroyed)
            {
                EngineLoop.roots.Add(gameObject);
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (inParent - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }
}
