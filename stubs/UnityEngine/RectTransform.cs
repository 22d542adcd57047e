// Stand-in for UnityEngine.RectTransform: a UI object's size.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
