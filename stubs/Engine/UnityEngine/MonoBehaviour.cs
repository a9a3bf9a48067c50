// Stand-in for Unity's MonoBehaviour: Awake, OnEnable, OnDisable, Start and Update sent as Unity does.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        // Every live behaviour, in the order they were made; Time.Frame runs them.
        internal static readonly List<MonoBehaviour> All = new List<MonoBehaviour>();
        bool _awake;
        internal bool enabled, started;

        // Awake when first active, then OnEnable or OnDisable as it turns on or off.
        internal void Refresh(bool on)
        {
            if (on && !_awake)
            {
                _awake = true;
                Send("Awake");
            }
            if (on != enabled)
            {
                enabled = on;
                Send(on ? "OnEnable" : "OnDisable");
            }
        }

        internal void Send(string message)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, flags, null, System.Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
