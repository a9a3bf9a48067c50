// 单例：第一次取 Instance 时创建
public class mySingleton<T> where T : class, new()
{
    static T _instance;

    public static T Instance
    {
        // T needs a public parameterless constructor, which the new() constraint enforces.
        get { return _instance ?? (_instance = new T()); }
    }
}
