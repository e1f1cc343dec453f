public class AddAtt
{
}
