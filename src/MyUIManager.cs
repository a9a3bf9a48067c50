// 界面管理
public class MyUIManager
{
    /// <summary>
    /// The single UIControl, reached through mySingleton&lt;MyUIManager&gt;.Instance.
    /// </summary>
    public UIControl UI_Control = new UIControl();
}
