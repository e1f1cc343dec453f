/// <summary>
/// Pairs a label's text with its TextType; the constructor sets both.
/// </summary>
public class LabelType
{
    public string labelText;

    public TextType textType;

    public LabelType(string tempText, TextType tempType)
    {
        labelText = tempText;
        textType = tempType;
    }
}
