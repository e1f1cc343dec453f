/// <summary>
/// Publishes the last awakened instance through GetInstance; destroying any instance sets it back
/// to null.
/// </summary>
public class AnimObjectMark : InstanceMark
{
    static AnimObjectMark instance;

    public static AnimObjectMark GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
