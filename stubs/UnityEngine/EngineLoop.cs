// Stand-in for Unity's player loop and scene loading (not Unity API): Step runs one frame, Fill
// does what a scene file does for a component's references.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> destroyLater = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static float clock;

        public static GameObject[] rootObjects { get { return roots.ToArray(); } }

        // Ends the running scene: every root object is destroyed.
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray())
            {
                go.DestroyTree();
            }
            destroyLater.Clear();
            Time.timeScale = 1f;
        }

        public static void Step(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in roots.ToArray())
            {
                Collect(go, live);
            }
            foreach (MonoBehaviour mb in live)
            {
                if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            ForEachRunning(live, mb => Send(mb, "Update"));
            ForEachRunning(live, mb => mb.RunCoroutines());
            ForEachRunning(live, mb => Send(mb, "LateUpdate"));
            foreach (KeyValuePair<Object, float> due in destroyLater.ToArray())
            {
                if (due.Value <= clock)
                {
                    destroyLater.Remove(due);
                    Object.Destroy(due.Key);
                }
            }
        }

        static void ForEachRunning(List<MonoBehaviour> live, Action<MonoBehaviour> step)
        {
            foreach (MonoBehaviour mb in live)
            {
                if (mb.isActiveAndEnabled && !mb.destroyed)
                {
                    step(mb);
                }
            }
        }

        static void Collect(GameObject go, List<MonoBehaviour> live)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour)
                {
                    live.Add((MonoBehaviour)c);
                }
            }
            foreach (Transform child in go.transform)
            {
                Collect(child.gameObject, live);
            }
        }

        internal static void DestroyLater(Object obj, float seconds)
        {
            destroyLater.Add(new KeyValuePair<Object, float>(obj, clock + seconds));
        }

        internal static void OnActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || go.activeInHierarchy != nowActive)
                {
                    continue;
                }
                if (nowActive)
                {
                    mb.Wake();
                }
                else
                {
                    if (mb.enabled)
                    {
                        Send(mb, "OnDisable");
                    }
                    mb.StopAllCoroutines();
                }
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    OnActiveChanged(child.gameObject, nowActive);
                }
            }
        }

        internal static void Send(Component target, string message)
        {
            Type type = target.GetType();
            string key = type.FullName + "." + message;
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            if (method != null)
            {
                // An exception thrown by a message stops the whole Step here, whereas Unity logs
                // it and goes on with the other scripts. A Start that returns an IEnumerator is
                // only called, so its body never runs; Unity runs it as a coroutine.
                method.Invoke(target, null);
            }
        }

        // Each null public field of a project component that is a GameObject or a Component gets
        // a child GameObject named after the field, carrying that component and filled the same
        // way; [System.NonSerialized] fields (runtime references) are left alone.
        public static void Fill(Component owner)
        {
            foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                bool isGameObject = f.FieldType == typeof(GameObject);
                if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(owner) != null || (!isGameObject && !typeof(Component).IsAssignableFrom(f.FieldType)))
                {
                    continue;
                }
                GameObject go = new GameObject(f.Name);
                go.SetActive(false);
                go.transform.SetParent(owner.transform);
                object value = go;
                if (!isGameObject)
                {
                    Component c = typeof(Transform).IsAssignableFrom(f.FieldType) ? go.transform : go.AddComponent(f.FieldType);
                    if (c.GetType().Assembly != typeof(EngineLoop).Assembly)
                    {
                        Fill(c);
                    }
                    value = c;
                }
                f.SetValue(owner, value);
                go.SetActive(true);
            }
        }
    }
}
