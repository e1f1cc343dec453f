/// <summary>
/// Base for plain (non-component) managers that live once per process. Instance is created on
/// first use.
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
                _instance = new T();
            }
            return _instance;
        }
    }
}
