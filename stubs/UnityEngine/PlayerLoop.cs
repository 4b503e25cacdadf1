// Stand-in for the Unity engine: the player loop. The host (stubs/Player, tests) calls RunFrame to
// advance one frame: Time advances, then Start for new scripts, FixedUpdate, Update, due invokes,
// coroutines, LateUpdate, and the destroys that are due. Once the game has quit, no frame runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, System.Action> sceneBuilders = new Dictionary<string, System.Action>();
        internal static string pendingScene;

        // The code that builds a scene (its root objects) when the game loads it by name.
        public static void RegisterScene(string sceneName, System.Action build) => sceneBuilders[sceneName] = build;

        internal static void RequestScene(string sceneName)
        {
            if (!sceneBuilders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            pendingScene = sceneName;
        }

        private static void LoadPendingScene()
        {
            string sceneName = pendingScene;
            pendingScene = null;
            UnloadScene();
            sceneBuilders[sceneName]();
        }

        public static void RunFrame()
        {
            if (Host.hasQuit) return;
            Time.Advance();
            MonoBehaviour[] snapshot = behaviours.ToArray();
            foreach (MonoBehaviour mb in snapshot)
            {
                if (!mb.started && mb.awoken && !mb.isDestroyed && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    mb.CallMessage("Start");
                }
            }
            CallAll(snapshot, "FixedUpdate");
            CallAll(snapshot, "Update");
            Invoker.RunDue();
            Coroutine.RunDue();
            CallAll(snapshot, "LateUpdate");
            RunDestroys();
            Input.keysDown.Clear();
            if (pendingScene != null) LoadPendingScene();
            behaviours.RemoveAll(mb => mb.isDestroyed);
        }

        // Destroys every object of the scene and clears time, coroutines and invokes (a fresh start for tests).
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentInternal == null) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            pendingDestroys.Clear();
            Coroutine.Clear();
            Invoker.Clear();
            Time.Reset();
            Input.keysDown.Clear();
            Input.mousePosition = Vector3.zero;
            pendingScene = null;
            Host.hasQuit = false;
        }

        private static void CallAll(MonoBehaviour[] snapshot, string message)
        {
            foreach (MonoBehaviour mb in snapshot)
                if (mb.started && !mb.isDestroyed && mb.enabledApplied && mb.isActiveAndEnabled && mb.HasMessage(message))
                    mb.CallMessage(message);
        }

        internal static void Register(GameObject go) => objects.Add(go);
        internal static void Register(MonoBehaviour mb) => behaviours.Add(mb);
        internal static List<GameObject> SceneObjects() => objects;

        internal static void ScheduleDestroy(Object obj, float delay)
            => pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));

        private static void RunDestroys()
        {
            if (pendingDestroys.Count == 0) return;
            List<KeyValuePair<Object, float>> due = pendingDestroys.FindAll(p => p.Value <= Time.time);
            pendingDestroys.RemoveAll(p => p.Value <= Time.time);
            foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
        }

        // Destroys now: OnDisable, then OnDestroy for every script that was awake, then the object is gone.
        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.isDestroyed) return;
            if (obj is GameObject go)
            {
                Transform parent = go.transform.parentInternal;
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                    if (g.activeApplied)
                    {
                        g.activeApplied = false;
                        foreach (Component c in g.components.ToArray())
                            if (c is MonoBehaviour mb && !mb.isDestroyed) mb.Deactivate();
                    }
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && !mb.isDestroyed) mb.CallMessage("OnDestroy");
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components)
                    {
                        c.isDestroyed = true;
                        if (c is MonoBehaviour mb) Invoker.Cancel(mb, null);
                    }
                    g.isDestroyed = true;
                    objects.Remove(g);
                }
                if (parent != null) parent.children.Remove(go.transform);
                go.transform.parentInternal = null;
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted.");
            }
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb)
                {
                    mb.Deactivate();
                    if (mb.awoken) mb.CallMessage("OnDestroy");
                    Invoker.Cancel(mb, null);
                }
                comp.isDestroyed = true;
                comp.gameObject?.components.Remove(comp);
            }
            else
            {
                obj.isDestroyed = true;
            }
        }

        private static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.children.ToArray()) Collect(child.attachedTo, into);
        }

        // Scene change: every root object not kept by DontDestroyOnLoad is destroyed.
        internal static void UnloadScene()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.isDestroyed && go.transform.parentInternal == null && !go.dontDestroyOnLoad) DestroyNow(go);
        }
    }
}
