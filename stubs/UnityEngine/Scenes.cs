// Stand-in for the Unity engine: scenes, whose files are replaced by builders that the host registers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    internal class SceneData
    {
        internal string path;
        internal int index;
        internal bool loaded = true;
        internal readonly List<Transform> roots = new List<Transform>();
    }

    public struct Scene
    {
        internal SceneData d;
        public string path => d?.path;
        public int buildIndex => d?.index ?? -1;
        public string name => d == null ? null : System.IO.Path.GetFileNameWithoutExtension(d.path);
        public bool isLoaded => d != null && d.loaded;
        public bool IsValid() => isLoaded;
        public GameObject[] GetRootGameObjects() => d.roots.Select(t => t.gameObject).ToArray();
    }

    public static class SceneManager
    {
        internal static (string path, Action build)[] list = new (string, Action)[0];
        internal static readonly List<SceneData> loaded = new List<SceneData>();
        internal static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        static readonly Stack<SceneData> making = new Stack<SceneData>();

        // Not in Unity: the build list; each builder stands in for its scene file.
        public static void SetBuildList(params (string path, Action build)[] scenes) => list = scenes;

        public static int sceneCount => loaded.Count;
        public static int sceneCountInBuildSettings => list.Length;
        public static Scene GetSceneAt(int index) => new Scene { d = loaded[index] };
        public static Scene GetSceneByBuildIndex(int buildIndex) => new Scene { d = loaded.Find(s => s.index == buildIndex) };
        public static Scene GetSceneByPath(string scenePath) => new Scene { d = loaded.Find(s => s.path == scenePath) };

        /// <summary>
        /// The scene is built at once in this stub, unlike Unity, where LoadScene finishes only in
        /// the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Build(sceneBuildIndex, LoadSceneMode.Single);

        // The scene is built in a later frame, once allowSceneActivation is true.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= list.Length)
            {
                Debug.LogError("No scene at build index " + sceneBuildIndex);
                return null;
            }
            var op = new AsyncOperation { index = sceneBuildIndex, mode = mode, progress = 0.9f };
            pending.Add(op);
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            // Matched only against the scene path in this stub, unlike Unity, which also accepts a
            // scene name.
            var op = new AsyncOperation { unload = loaded.Find(s => s.path == sceneName) };
            if (op.unload == null) throw new ArgumentException("Scene to unload is invalid");
            pending.Add(op);
            return op;
        }

        internal static SceneData Current
        {
            get
            {
                if (making.Count > 0) return making.Peek();
                if (loaded.Count == 0) loaded.Add(new SceneData { path = "", index = -1 });
                return loaded[0];
            }
        }

        internal static void Process()
        {
            foreach (var op in pending.ToArray())
            {
                if (op.unload != null) Unload(op.unload);
                else if (op.allowSceneActivation) Build(op.index, op.mode);
                else continue;
                op.progress = 1;
                op.isDone = true;
                pending.Remove(op);
            }
        }

        static void Build(int index, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var s in loaded.ToArray()) Unload(s);
            var d = new SceneData { path = list[index].path, index = index };
            loaded.Add(d);
            making.Push(d);
            GameLoop.building++;
            GameLoop.Try(list[index].build);
            GameLoop.building--;
            making.Pop();
            // Awake and OnEnable were held back while the builder ran.
            foreach (var s in loaded.ToArray())
                foreach (var r in s.roots.ToArray()) GameLoop.Sync(r.gameObject);
        }

        static void Unload(SceneData s)
        {
            foreach (var r in s.roots.ToArray()) Object.Destroy(r.gameObject);
            s.loaded = false;
            loaded.Remove(s);
        }
    }

    public static class SceneUtility
    {
        public static int GetBuildIndexByScenePath(string scenePath) => Array.FindIndex(SceneManager.list, s => s.path == scenePath);

        public static string GetScenePathByBuildIndex(int buildIndex) =>
            buildIndex >= 0 && buildIndex < SceneManager.list.Length ? SceneManager.list[buildIndex].path : "";
    }
}
