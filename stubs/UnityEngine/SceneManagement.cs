// Stand-in for UnityEngine.SceneManagement and AsyncOperation (Unity engine): scenes are built by
// code the host registers under their names; an async load stops at 0.9 while
// allowSceneActivation is false and activates at the next frame once it is true.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal LoadSceneMode mode;
        internal float progressValue;
        internal bool done;

        public bool allowSceneActivation { get; set; } = true;

        public bool isDone
        {
            get { return done; }
        }

        public float progress
        {
            get { return progressValue; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal SceneData data;

        public string name
        {
            get { return data?.Name; }
        }

        public bool isLoaded
        {
            get { return data != null && EngineLoop.scenes.Contains(data); }
        }

        public bool IsValid()
        {
            return data != null;
        }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        /// <summary>As in Unity, the scene opens at the start of the next frame.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = LoadSceneAsync(sceneName, mode);
            if (op != null)
            {
                op.progressValue = 0.9f;
            }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!EngineLoop.HasScene(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation { sceneName = sceneName, mode = mode };
            EngineLoop.QueueSceneLoad(op);
            return op;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { data = EngineLoop.ActiveScene };
        }

        public static Scene GetSceneByName(string name)
        {
            // Only the bare scene name matches here. Unity also accepts the scene's path as shown
            // in Build Settings.
            return new Scene { data = EngineLoop.scenes.Find(s => s.Name == name) };
        }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded)
            {
                return false;
            }
            EngineLoop.ActiveScene = scene.data;
            return true;
        }
    }
}
