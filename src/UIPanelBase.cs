/*
 * Unity's Awake and OnEnable are forwarded to the overridable _Awake and _OnActived; a subclass
 * that overrides _Awake must call the base to stay registered with UI_Control.
 */
using UnityEngine;

// 界面基类：醒来时登记到 UI_Control，每次显示时 _OnActived
public class UIPanelBase : MonoBehaviour
{
    void Awake()
    {
        _Awake();
    }

    void OnEnable()
    {
        _OnActived();
    }

    protected virtual void _Awake()
    {
        mySingleton<MyUIManager>.Instance.UI_Control.Register(this);
    }

    protected virtual void _OnActived()
    {
    }

    // 关闭：隐藏界面
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
