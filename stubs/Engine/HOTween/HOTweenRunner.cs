// Stand-in for HOTween's hidden behaviour: its Update moves every playing tween on by the frame.
using UnityEngine;

namespace Holoville.HOTween
{
    class HOTweenRunner : MonoBehaviour
    {
        void Update()
        {
            foreach (var tween in HOTween.Playing.ToArray())
                if (tween(Time.deltaTime)) HOTween.Playing.Remove(tween);
        }
    }
}
