/*
 * Records the pointer at button-down and, at button-up, reports the drag vector to OnSwipe
 * listeners, if there are any.
 */
using System;
using UnityEngine;

// 滑动检测：按下到抬起的拖动量
public class UISwipeDetector : MonoBehaviour
{
    public event Action<Vector3> OnSwipe;
    Vector3 _down;

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) _down = Input.mousePosition;
        if (Input.GetMouseButtonUp(0) && OnSwipe != null) OnSwipe(Input.mousePosition - _down);
    }
}
