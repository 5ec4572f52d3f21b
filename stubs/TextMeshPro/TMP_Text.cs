// Stand-in for TextMeshPro's TMPro.TMP_Text: a text and its colour; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}
