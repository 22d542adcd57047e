// Stand-in for UnityEngine.EventSystems.PointerEventData: carries nothing.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }
}
