// Stand-in for Unity's Input: the host sets the pointer, and whether it went down or up this frame.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool pressed, released;

        public static bool GetMouseButtonDown(int button) => pressed;

        public static bool GetMouseButtonUp(int button) => released;
    }
}
