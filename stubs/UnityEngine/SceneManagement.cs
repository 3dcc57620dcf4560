// Stand-in for the game engine's scenes (not the engine itself): the load happens at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.next = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            Engine.next = Engine.scenes.FindIndex(scene => scene.name == sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.current, name = Engine.scenes[Engine.current].name };
        }
    }
}
