// Stand-in for HOTween's TweenParms: the properties to tween and their end values.
using System.Collections.Generic;

namespace Holoville.HOTween
{
    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> Props = new List<KeyValuePair<string, object>>();

        public TweenParms Prop(string property, object endValue)
        {
            Props.Add(new KeyValuePair<string, object>(property, endValue));
            return this;
        }
    }
}
