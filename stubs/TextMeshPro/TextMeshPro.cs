// Stand-in for TextMeshPro's TMPro.TextMeshPro: text placed in the world.
namespace TMPro
{
    public sealed class TextMeshPro : TMP_Text
    {
    }
}
