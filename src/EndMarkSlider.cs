/// <summary>
/// Inherits HpSlider's behavior unchanged, as a separate component type.
/// </summary>
public class EndMarkSlider : HpSlider
{
}
