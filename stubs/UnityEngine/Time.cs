// Stand-in for UnityEngine.Time: moved on by StandIn.Step.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
    }
}
