// Stand-in for Unity's Renderer: only the draw order; nothing is drawn here.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingLayerID;
        public int sortingOrder;
    }
}
