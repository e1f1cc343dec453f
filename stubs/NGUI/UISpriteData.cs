// Replaces NGUI's UISpriteData: one sprite of an atlas: its name, place and size in the atlas
// texture, and its border and padding.
public class UISpriteData
{
    public string name = "Sprite";
    public int x;
    public int y;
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
