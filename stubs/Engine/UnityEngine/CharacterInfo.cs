// Stand-in for Unity's CharacterInfo: how far a character moves the pen.
namespace UnityEngine
{
    public struct CharacterInfo
    {
        public int advance;
    }
}
