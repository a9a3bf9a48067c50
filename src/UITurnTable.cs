/*
 * Spin counts slots turned, and its setter shows (int)Spin mod 6 plus 1. RunTable takes the
 * current whole slot plus Offset as a start, tweens Spin over 2 s to the first slot at or after
 * that start that shows number, then calls done.
 */
using System;
using Holoville.HOTween;
using UnityEngine;

// 转盘：六格，对应骰子点数1..6
public class UITurnTable : MonoBehaviour
{
    const int Slots = 6;
    // 指针所在格的点数
    public TextMesh Number;
    // 停下前至少多转的格数
    public int Offset;
    float _spin;

    // 指针转过的格数
    public float Spin
    {
        get { return _spin; }
        set
        {
            _spin = value;
            Number.text = ((int)value % Slots + 1).ToString();
        }
    }

    public void InitTable(UIActivityTurnTableItem.ItemName item)
    {
        Spin = (int)item;
    }

    // 转2秒停在点数 number 上，然后调用 done
    public void RunTable(int number, Action done)
    {
        float start = (int)_spin + Offset;
        var spin = new Sequence();
        // E.g. Spin 3.4, Offset 12, number 2: start is 15 and ((1 - 15) % 6 + 6) % 6 = 4, so Spin
        // goes to 19, which shows 19 % 6 + 1 = 2.
        spin.Append(HOTween.To(this, 2f, "Spin", start + ((number - 1 - start) % Slots + Slots) % Slots));
        spin.AppendCallback(done);
        spin.Play();
    }
}
