// Stand-in for UnityEngine.Sprite: a blank placeholder for the game's missing art.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
