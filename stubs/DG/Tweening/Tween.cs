// Stand-in for DG.Tweening.Tween: a linear change over game time, advanced by StandIn.Step.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        private readonly UnityEngine.Object target;
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;
        private Action onComplete, onKill;

        /// <summary>
        /// Starts at once; apply sets the value for a fraction from 0 to 1.
        /// </summary>
        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        public Tween SetEase(Ease ease)
        {
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        public Tween OnKill(Action action)
        {
            onKill = action;
            return this;
        }

        public bool IsActive()
        {
            return running.Contains(this);
        }

        /// <summary>
        /// Stops where it is and runs OnKill only.
        /// </summary>
        public void Kill()
        {
            if (running.Remove(this))
            {
                onKill?.Invoke();
            }
        }

        /// <summary>
        /// A destroyed target ends the tween silently; at its end OnComplete, then OnKill run.
        /// </summary>
        internal void Advance(float time)
        {
            if (target == null)
            {
                running.Remove(this);
                return;
            }

            elapsed += time;
            apply(Math.Min(1, elapsed / duration));

            if (elapsed + UnityEngine.StandIn.TimeTolerance >= duration)
            {
                running.Remove(this);
                onComplete?.Invoke();
                onKill?.Invoke();
            }
        }
    }
}
