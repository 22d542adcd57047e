// Stand-in for UnityEngine.UI.Button: a click calls its persistent listeners.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        /// <summary>
        /// The click's listeners as a scene holds them; a copied button calls its copies.
        /// </summary>
        public List<PersistentCall> onClick = new List<PersistentCall>();

        public Image image => GetComponent<Image>();

        public void OnPointerClick(PointerEventData eventData)
        {
            onClick.ForEach(call => StandIn.Send(call.target, call.methodName));
        }
    }
}
