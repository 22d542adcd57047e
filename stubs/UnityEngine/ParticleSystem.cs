// Stand-in for UnityEngine.ParticleSystem: present, emits nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
    }
}
