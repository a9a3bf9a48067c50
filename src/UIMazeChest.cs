/*
 * The chest's state is kept in _state and its name is echoed into the TextMesh on the same object.
 * A click opens the box through the owning UICheckerboard, but only while the state is Have.
 * InitState finds that board by walking up from the given container, so it must run before a click
 * can open anything.
 */
using UnityEngine;

// 棋盘上的宝箱：显示状态，激活后点击打开
public class UIMazeChest : MonoBehaviour
{
    MazeChestState _state;
    UICheckerboard _board;

    void Awake()
    {
        GetComponent<tk2dUIItem>().OnClick += () =>
        {
            if (_state == MazeChestState.Have) _board.OpenBox();
        };
    }

    // container 为棋盘的宝箱容器，由它找到所属的棋盘；pos 为格子号
    internal void InitState(Transform container, MazeChestState state, int pos)
    {
        _board = container.GetComponentInParent<UICheckerboard>();
        Show(state);
    }

    public void PlayActivate()
    {
        Show(MazeChestState.Have);
    }

    public void OpenedState()
    {
        Show(MazeChestState.Getit);
    }

    void Show(MazeChestState state)
    {
        _state = state;
        GetComponent<TextMesh>().text = state.ToString();
    }
}
