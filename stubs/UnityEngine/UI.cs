// Stand-in for the game engine's UI (not the engine itself).
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
