// Stand-in for Unity's SceneManager (UnityEngine.SceneManagement): loading by name or build index at
// the end of the frame, loading in the background, the active scene, and the news that a scene has
// loaded (after its objects have woken, before they start).
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Loaded() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);

        public static void LoadScene(string sceneName) => Engine.RequestLoad(Engine.SceneIndex(sceneName));
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.RequestLoadAsync(Engine.SceneIndex(sceneName));
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.RequestLoadAsync(sceneBuildIndex);

        public static Scene GetActiveScene() => Engine.activeScene < 0
            ? new Scene { name = string.Empty, buildIndex = -1 }
            : new Scene { name = Engine.Scenes[Engine.activeScene].Name, buildIndex = Engine.activeScene };
    }
}
