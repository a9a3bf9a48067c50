// Stand-in for 2D Toolkit's progress bar: the share filled, 0 to 1.
using UnityEngine;

public class tk2dUIProgressBar : MonoBehaviour
{
    public float Value;
}
