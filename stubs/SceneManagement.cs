// Stand-in for the engine's scene loading (UnityEngine.SceneManagement): the host registers a
// builder for each scene name through Engine.AddScene; a load replaces the scene's objects with what
// the builder makes, at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;
        internal static (AsyncOperation op, string scene)? operation;

        public static void LoadScene(string sceneName)
        {
            if (Known(sceneName))
                pending = sceneName;
        }

        /// <summary>Progress climbs by 0.3 a frame; at 0.9 the scene loads and the operation is done.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            if (Known(sceneName))
                operation = (op, sceneName);
            return op;
        }

        static bool Known(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
                Console.Error.WriteLine($"Scene '{sceneName}' is not in the build settings");
            return scenes.ContainsKey(sceneName);
        }

        internal static void Step()
        {
            if (operation is (AsyncOperation op, string scene))
            {
                op.progress += 0.3f;
                if (op.progress >= 0.9f)
                {
                    op.isDone = true;
                    pending = scene;
                    operation = null;
                }
            }
            if (pending == null)
                return;
            string name = pending;
            pending = null;
            Engine.Clear();
            scenes[name]();
        }
    }
}
