/*
 * Keeps one panel per class name, and the latest one registered wins. ShowUI deactivates every
 * other registered panel, then activates the named one and returns it. GetUI and ShowUI throw
 * KeyNotFoundException for a name that was never registered.
 */
using System.Collections.Generic;

// 界面登记与切换，按界面类名（见 UIConfig）
public class UIControl
{
    readonly Dictionary<string, UIPanelBase> _panels = new Dictionary<string, UIPanelBase>();

    public void Register(UIPanelBase panel)
    {
        _panels[panel.GetType().Name] = panel;
    }

    public UIPanelBase GetUI(string name)
    {
        return _panels[name];
    }

    // 显示该界面，替换正在显示的界面（type 为打开方式，只有 0）
    public UIPanelBase ShowUI(string name, int type)
    {
        foreach (var panel in _panels)
        {
            if (panel.Key != name) panel.Value.gameObject.SetActive(false);
        }
        _panels[name].gameObject.SetActive(true);
        return _panels[name];
    }
}
