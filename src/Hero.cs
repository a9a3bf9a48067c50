/*
 * Plays a clip on the first BoneAnimation below the object, either by name or by an index 0..8
 * into Clips; any other index throws.
 */
using SmoothMoves;
using UnityEngine;

// 英雄形象：按序号或名字播放骨骼动画
public class Hero : MonoBehaviour
{
    // 序号对应的动画
    static readonly string[] Clips = { "idle", "attack", "run", "skill", "hit", "fight", "jump", "cheer", "win" };

    public void PlayByIndex(int index)
    {
        PlayByName(Clips[index]);
    }

    public void PlayByName(string clipName)
    {
        GetComponentInChildren<BoneAnimation>().Play(clipName);
    }
}
