// Stand-in for Unity's Quaternion: it keeps the angle it was made from.
namespace UnityEngine
{
    public struct Quaternion
    {
        float _angle;

        public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion { _angle = angle };

        public override string ToString() => _angle + "°";
    }
}
