/// <summary>
/// Actor placement marker that adds a signed rotation angle to the shared marker data.
/// </summary>
public class ActorMark : InstanceMark
{
    public float rotateAngle = 0f;//如果为正数是苏顺时针，为负数是逆时针
}
