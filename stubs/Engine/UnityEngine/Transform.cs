// Stand-in for Unity's Transform: place in the tree, local position, scale and rotation.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; }

        public Transform parent
        {
            get { return _parent; }
            // Local values stay, unlike Unity, whose parent setter keeps the world pose.
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
                gameObject.Refresh();
            }
        }
    }
}
