// Stand-in for UnityEngine.UI.Image: a coloured rectangle.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);

        public RectTransform rectTransform => transform as RectTransform;
    }
}
