/// <summary>
/// Called when a displayed model has been loaded, with the length in seconds of the animation it
/// plays on showing.
/// </summary>
public delegate void CheckModelAnimTime(float time);
