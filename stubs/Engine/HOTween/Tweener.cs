// Stand-in for HOTween's Tweener: float or Vector3 properties, from where they are when it starts,
// straight to their end values.
using System;
using System.Linq;
using UnityEngine;

namespace Holoville.HOTween
{
    public class Tweener
    {
        readonly object _target;
        readonly float _duration;
        readonly TweenParms _parms;
        object[] _from;
        float _elapsed;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            _target = target;
            _duration = duration;
            _parms = parms;
        }

        internal bool Update(float deltaTime)
        {
            var type = _target.GetType();
            if (_from == null) _from = _parms.Props.Select(p => type.GetProperty(p.Key).GetValue(_target)).ToArray();
            _elapsed += deltaTime;
            float t = Math.Min(_elapsed / _duration, 1);
            for (int i = 0; i < _from.Length; i++)
            {
                var end = _parms.Props[i].Value;
                type.GetProperty(_parms.Props[i].Key).SetValue(_target, t < 1 ? Lerp(_from[i], end, t) : end);
            }
            return t >= 1;
        }

        /// <summary>
        /// Interpolates in a straight line only, whereas HOTween eases by default; types other than
        /// float and Vector3 fail the cast here, whereas HOTween also tweens others such as Color.
        /// </summary>
        static object Lerp(object from, object to, float t)
        {
            if (from is float) return (float)from + ((float)to - (float)from) * t;
            return (Vector3)from + ((Vector3)to - (Vector3)from) * t;
        }
    }
}
