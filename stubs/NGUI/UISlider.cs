// Replaces NGUI's UISlider: a progress bar the player can set; the game sets it from code.
public class UISlider : UIProgressBar
{
}
