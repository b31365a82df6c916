// Stand-in for Unity's scene loading: the host registers a builder per scene name, as Build Settings list scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out var build))
            {
                Console.Error.WriteLine("Scene '" + sceneName + "' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (var g in Engine.objects)
            {
                g.Mark();
            }
            build();
        }
    }
}
