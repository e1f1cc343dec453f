/// <summary>
/// Called when a result-screen animation (title, stars, award grid, button) has finished playing.
/// </summary>
public delegate void AnimationPlayEndDelegate();
