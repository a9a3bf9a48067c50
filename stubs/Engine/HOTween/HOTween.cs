// Stand-in for HOTween (not on any registry here): tweens that run in time on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
    public static class HOTween
    {
        // What plays now; each returns true when it has ended.
        internal static readonly List<Func<float, bool>> Playing = new List<Func<float, bool>>();
        static HOTweenRunner _runner;

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            var tweener = new Tweener(target, duration, parms);
            Play(tweener.Update);
            return tweener;
        }

        public static Tweener To(object target, float duration, string property, object value) => To(target, duration, new TweenParms().Prop(property, value));

        internal static void Play(Func<float, bool> tween)
        {
            if (_runner == null) _runner = new GameObject("HOTween").AddComponent<HOTweenRunner>();
            Playing.Add(tween);
        }
    }
}
