// Stand-in for HOTween's TweenEvent: what a callback with parameters is handed.
namespace Holoville.HOTween
{
    public class TweenEvent
    {
        public object[] parms;
    }
}
