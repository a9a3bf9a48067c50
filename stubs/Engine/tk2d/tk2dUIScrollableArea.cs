// Stand-in for 2D Toolkit's scrollable area: only its axes.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
    public enum Axes { XAxis, YAxis }
}
