// Stand-in for Unity's GameObject: a node of the scene tree with its components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        readonly List<Component> _components = new List<Component>();
        public int layer;
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        // Wakes and enables, or disables, the behaviours below as the tree's state says.
        internal void Refresh()
        {
            foreach (var g in Tree().ToList())
                foreach (var b in g._components.OfType<MonoBehaviour>().ToList()) b.Refresh(g.activeInHierarchy);
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var child in transform.children.ToList())
                foreach (var g in child.gameObject.Tree()) yield return g;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            _components.Add(c);
            var b = c as MonoBehaviour;
            if (b != null)
            {
                MonoBehaviour.All.Add(b);
                b.Refresh(activeInHierarchy);
            }
            return c;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>
        /// Inactive objects are searched too, unlike Unity, whose GetComponentsInChildren and
        /// GetComponentInChildren skip them unless told to include inactive ones.
        /// </summary>
        public T[] GetComponentsInChildren<T>() => Tree().SelectMany(g => g._components).OfType<T>().ToArray();

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            // Every copy keeps its name, unlike Unity, which adds (Clone) to the copied root's
            // name.
            var copy = new GameObject(name) { layer = layer, activeSelf = false };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (var c in _components.Where(c => !(c is Transform))) map[c] = copy.AddComponent(c.GetType());
            foreach (var child in transform.children)
            {
                var childCopy = child.gameObject.Clone(map);
                childCopy.transform.parent = copy.transform;
                childCopy.activeSelf = child.gameObject.activeSelf;
            }
            return copy;
        }
    }
}
