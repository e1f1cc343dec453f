// Replaces NGUI's UISpriteData: one sprite of an atlas: its name, size, border and padding.
public class UISpriteData
{
    public string name = "Sprite";
    public int width;
    public int height;

    public int borderLeft;
    public int borderRight;
    public int borderTop;
    public int borderBottom;

    public int paddingLeft;
    public int paddingRight;
    public int paddingTop;
    public int paddingBottom;
}
