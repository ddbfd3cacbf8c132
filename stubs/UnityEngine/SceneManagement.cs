// Stand-in for Unity's UnityEngine.SceneManagement: LoadScene (deferred to the end of the frame) and the active scene's name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(Engine.activeScene);
        }
    }
}
