// Stand-in for Unity's Time, with the one entry for the host: Frame runs a frame of a given length.
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;

        // Start before a behaviour's first Update, then Update on every enabled behaviour.
        public static void Frame(float seconds)
        {
            deltaTime = seconds;
            foreach (var b in MonoBehaviour.All.ToArray().Where(m => m.enabled && !m.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (var b in MonoBehaviour.All.ToArray().Where(m => m.enabled && m.started)) b.Send("Update");
            Input.pressed = Input.released = false;
        }
    }
}
