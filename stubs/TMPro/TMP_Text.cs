// Stand-in for TMPro.TMP_Text: a text and its colour.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }
}
