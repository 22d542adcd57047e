// Stand-in for UnityEngine.ScriptableObject: an asset.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
