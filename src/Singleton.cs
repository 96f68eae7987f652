/// <summary>
/// 单例：第一次取 Instance 时创建
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                // The new() constraint requires a public parameterless constructor, so code
                // elsewhere can still create other T objects.
                _instance = new T();
            }
            return _instance;
        }
    }
}
