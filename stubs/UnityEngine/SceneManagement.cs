/*
 * Stand-in for the Unity engine: scenes. The host fills the build list with a builder for each
 * scene. A load switches at the end of the frame: what DontDestroyOnLoad did not keep is destroyed,
 * the builder makes the new objects, then they wake.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static readonly List<(string name, Action build)> buildList = new List<(string name, Action build)>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static int active = -1;

        public static int sceneCountInBuildSettings
        {
            get { return buildList.Count; }
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active < 0 ? null : buildList[active].name, buildIndex = active };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            loads.Insert(0, new AsyncOperation { sceneIndex = sceneBuildIndex });
        }

        public static void LoadScene(string sceneName)
        {
            // An unknown name gives index -1 here, which fails only when the load runs at the end
            // of the frame; Unity logs an error and loads nothing.
            LoadScene(buildList.FindIndex(s => s.name == sceneName));
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation load = new AsyncOperation { sceneIndex = sceneBuildIndex };
            loads.Add(load);
            return load;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(buildList.FindIndex(s => s.name == sceneName));
        }

        internal static void Clear()
        {
            loads.Clear();
            active = -1;
        }

        internal static void EndFrame()
        {
            AsyncOperation load = loads.FirstOrDefault(l => l.allowSceneActivation);
            if (load == null)
            {
                return;
            }
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.transform.root.gameObject.kept)
                {
                    Engine.Kill(go);
                }
            }
            loads.Clear();
            active = load.sceneIndex;
            Engine.Out.WriteLine("scene loaded: " + buildList[active].name);
            Engine.building = true;
            buildList[active].build();
            Engine.building = false;
            Engine.Wake(Engine.objects);
        }
    }
}
