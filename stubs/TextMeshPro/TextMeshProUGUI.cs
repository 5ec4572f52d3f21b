// Stand-in for TextMeshPro's TMPro.TextMeshProUGUI: text on a UI canvas.
namespace TMPro
{
    public sealed class TextMeshProUGUI : TMP_Text
    {
    }
}
