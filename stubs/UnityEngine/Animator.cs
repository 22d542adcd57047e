// Stand-in for UnityEngine.Animator: parameters print with the object's name.
using System;

namespace UnityEngine
{
    public class Animator : Component
    {
        public void SetTrigger(string name)
        {
            Console.WriteLine($"animator {gameObject.name}: {name}");
        }

        public void SetBool(string name, bool value)
        {
            Console.WriteLine($"animator {gameObject.name}: {name} = {value}");
        }
    }
}
