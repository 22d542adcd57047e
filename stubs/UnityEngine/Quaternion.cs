// Stand-in for UnityEngine.Quaternion: rotation is not kept.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }
}
