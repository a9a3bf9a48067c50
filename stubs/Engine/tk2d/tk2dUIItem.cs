// Stand-in for 2D Toolkit's UI item: a button that the host taps.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnClick;

    // The host's tap; it does nothing while the item is inactive.
    public void Tap()
    {
        if (gameObject.activeInHierarchy && OnClick != null) OnClick();
    }
}
