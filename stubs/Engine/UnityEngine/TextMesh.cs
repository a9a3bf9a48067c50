// Stand-in for Unity's TextMesh: the text shown, in a font.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text;
        public Font font = new Font();
    }
}
