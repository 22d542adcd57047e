/*
 * Relays collisions from this object's ParticleSystem to subscribers by logging each hit object's
 * name and raising an event with that GameObject.
 */
using System;
using UnityEngine;

namespace VALBETIX.Utilities.General
{
    [RequireComponent(typeof(ParticleSystem))]
    public class SubscribableParticles : MonoBehaviour
    {
        public event Action<GameObject> OnParticleCollisionEvent;

        private ParticleSystem _particleSystem;

        private void Awake()
        {
            _particleSystem = GetComponent<ParticleSystem>();
        }

        private void OnParticleCollision(GameObject other)
        {
            print("Detected " + other.name);
            // With no subscribers, the null-conditional skips the call instead of throwing.
            OnParticleCollisionEvent?.Invoke(other);
        }

    }
}
