using UnityEngine;

namespace VALBETIX.Utilities.General
{
    /// <summary>
    /// Gives the live T in the scene; after a scene change the new scene's T is found.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                }

                return instance;
            }
        }
    }
}
