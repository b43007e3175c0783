// Stand-in for the game engine's scene loading, which no registry serves.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>For the host: lays out the objects of the named scene, as its scene file would.</summary>
        public static Action<string> build;
        public static string activeScene;
        internal static string pending;

        /// <summary>At the end of the frame the current scene's objects go and the named scene is built.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
