// Stand-in for Unity's Font: 8 units a character, twice that for a full-width (CJK) one.
namespace UnityEngine
{
    public class Font
    {
        public bool GetCharacterInfo(char ch, out CharacterInfo info)
        {
            info = new CharacterInfo { advance = ch < '\u2E80' ? 8 : 16 };
            return true;
        }
    }
}
