// 界面名，即界面的类名
public class UIConfig
{
    /// <summary>
    /// Must match the class name, since UIControl keys panels by GetType().Name.
    /// </summary>
    public const string ui_Embattle = "UIEmbattle";
    public const string ui_Checkerboard = "UICheckerboard";
}
