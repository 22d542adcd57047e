// Stand-in for UnityEngine.Mathf.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Max(float a, float b)
        {
            return System.Math.Max(a, b);
        }
    }
}
