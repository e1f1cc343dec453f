public class BoxInfo
{
}
