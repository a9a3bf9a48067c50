// Stand-in for SmoothMoves' bone animation: a plain renderer stand-in that records the clip it plays.
using UnityEngine;

namespace SmoothMoves
{
    public class BoneAnimation : MonoBehaviour
    {
        public string clip;

        public void Play(string clipName) => clip = clipName;
    }
}
