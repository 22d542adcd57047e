// Stand-in for UnityEngine.SpaceAttribute: inspector spacing, unused here.
namespace UnityEngine
{
    public class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute(float height)
        {
        }
    }
}
