// Stand-in for HOTween's Sequence: tweens and callbacks played one after another.
using System;
using System.Collections.Generic;

namespace Holoville.HOTween
{
    public class Sequence
    {
        // Each a Tweener or an Action.
        readonly List<object> _items = new List<object>();
        int _index;

        /// <summary>
        /// Returns nothing here, whereas HOTween's Sequence.Append returns the sequence's new
        /// duration.
        /// </summary>
        public void Append(Tweener tweener)
        {
            HOTween.Playing.Remove(tweener.Update);
            _items.Add(tweener);
        }

        public void AppendCallback(Action callback) => _items.Add(callback);

        public void AppendCallback(Action<TweenEvent> callback, params object[] parms) => _items.Add((Action)(() => callback(new TweenEvent { parms = parms })));

        public void Play() => HOTween.Play(Update);

        bool Update(float deltaTime)
        {
            for (; _index < _items.Count; _index++, deltaTime = 0)
            {
                var tweener = _items[_index] as Tweener;
                if (tweener == null) ((Action)_items[_index])();
                else if (!tweener.Update(deltaTime)) return false;
            }
            return true;
        }
    }
}
