using System.Linq;
using UnityEngine;

namespace VALBETIX.Utilities.General
{
    public static class UtilityFuncs
    {
        /// <summary>
        /// Returns the first active behaviour in the scene that implements T, or null.
        /// </summary>
        public static T FindInterfaceInScene<T>()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().OfType<T>().FirstOrDefault();
        }
    }
}
