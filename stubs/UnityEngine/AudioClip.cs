// Stand-in for UnityEngine.AudioClip: a blank clip with a name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
