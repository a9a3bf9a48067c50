// Stand-in for Unity's Object (the engine is not here): name, Instantiate, Destroy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones the GameObject tree; public fields that point inside it point at the clones.
        public static Object Instantiate(Object original)
        {
            var root = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = root.Clone(map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                foreach (var field in pair.Key.GetType().GetFields())
                    field.SetValue(pair.Value, Map(field.GetValue(pair.Key), map));
            copy.SetActive(root.activeSelf);
            return map[original];
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            var array = value as Object[];
            if (array != null)
            {
                array = (Object[])array.Clone();
                for (int i = 0; i < array.Length; i++) array[i] = (Object)Map(array[i], map);
                return array;
            }
            Object mapped;
            return value is Object && map.TryGetValue((Object)value, out mapped) ? mapped : value;
        }

        /// <summary>
        /// Takes only a GameObject, acts at once and sends no OnDestroy, unlike Unity, which also
        /// destroys components and does so after the frame's updates.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var go = (GameObject)obj;
            go.SetActive(false);
            go.transform.parent = null;
            foreach (var g in go.Tree()) MonoBehaviour.All.RemoveAll(b => b.gameObject == g);
        }
    }
}
