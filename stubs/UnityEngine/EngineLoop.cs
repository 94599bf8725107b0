// The stand-in's own frame driver (not a Unity API): the host and tests advance frames with it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> _objects = new List<GameObject>();
        static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> _toDestroy = new List<KeyValuePair<Object, float>>();

        /// <summary>Set by Application.Quit; the host stops at the end of that frame.</summary>
        public static bool quitRequested;

        public const float DefaultStep = 1f / 30f;

        /// <summary>The thread that runs the frames.</summary>
        static int _mainThread;

        internal static bool IsMainThread
        {
            // Until Step or Reset first runs, any thread counts as the main one; Unity's main
            // thread is fixed from startup.
            get { return _mainThread == 0 || _mainThread == Environment.CurrentManagedThreadId; }
        }

        /// <summary>Runs one frame: Start, Update, coroutines, animations, LateUpdate, OnGUI, end of frame, destruction.</summary>
        public static void Step(float deltaTime = DefaultStep)
        {
            _mainThread = Environment.CurrentManagedThreadId;
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.realtimeSinceStartup += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            MonoBehaviour[] frame = _behaviours.ToArray();
            foreach (MonoBehaviour b in frame)
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    b.SendUnityMessage("Start");
                }
            }
            Send(frame, "Update");
            foreach (MonoBehaviour b in frame)
            {
                if (!b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.StepCoroutines(false);
                }
            }
            Animation.Tick(Time.deltaTime);
            Send(frame, "LateUpdate");
            // OnGUI runs once a frame here, while Unity calls it at least twice a frame, once for
            // layout and once for repaint.
            Send(frame, "OnGUI");
            foreach (MonoBehaviour b in frame)
            {
                if (!b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.StepCoroutines(true);
                }
            }
            foreach (KeyValuePair<Object, float> d in _toDestroy.ToArray())
            {
                if (Time.time >= d.Value)
                {
                    _toDestroy.Remove(d);
                    Object.DestroyImmediate(d.Key);
                }
            }
        }

        /// <summary>Tells every live behaviour that the application gained or lost focus.</summary>
        public static void SendApplicationFocus(bool focus)
        {
            foreach (MonoBehaviour b in _behaviours.ToArray())
            {
                if (Live(b))
                {
                    b.SendUnityMessage("OnApplicationFocus", focus);
                }
            }
        }

        /// <summary>Destroys every object and sets time back to zero, as a fresh start of the player.</summary>
        public static void Reset()
        {
            _mainThread = Environment.CurrentManagedThreadId;
            foreach (GameObject go in _objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Object.DestroyImmediate(go);
                }
            }
            _objects.Clear();
            _behaviours.Clear();
            _toDestroy.Clear();
            quitRequested = false;
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Time.realtimeSinceStartup = Time.timeSinceLevelLoad = 0f;
            Time.frameCount = 0;
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.isActiveAndEnabled;
        }

        static void Send(MonoBehaviour[] frame, string message)
        {
            foreach (MonoBehaviour b in frame)
            {
                if (b.started && Live(b))
                {
                    b.SendUnityMessage(message);
                }
            }
        }

        internal static IEnumerable<GameObject> Objects()
        {
            return _objects.ToArray();
        }

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            _objects.Remove(go);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            _toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        /// <summary>A component was added: a behaviour on an active object wakes and is enabled at once.</summary>
        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
            {
                return;
            }
            _behaviours.Add(b);
            if (b.gameObject.activeInHierarchy)
            {
                Wake(b);
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                b.SendUnityMessage("Awake");
            }
            if (b.enabled && !b.destroyed)
            {
                b.SendUnityMessage("OnEnable");
            }
        }

        internal static void Removed(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
            {
                return;
            }
            if (b.awoken)
            {
                if (b.isActiveAndEnabled)
                {
                    b.SendUnityMessage("OnDisable");
                }
                b.SendUnityMessage("OnDestroy");
            }
            b.StopAllCoroutines();
            _behaviours.Remove(b);
        }

        internal static void ActivityChanged(GameObject go, bool nowActive)
        {
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (nowActive && b.gameObject.activeInHierarchy)
                {
                    Wake(b);
                }
                else if (!nowActive && b.awoken && b.enabled)
                {
                    b.SendUnityMessage("OnDisable");
                    b.StopAllCoroutines();
                }
            }
        }

        internal static void EnabledChanged(Behaviour c, bool enabled)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
            {
                return;
            }
            if (enabled)
            {
                Wake(b);
            }
            else if (b.awoken)
            {
                b.SendUnityMessage("OnDisable");
            }
        }
    }
}
