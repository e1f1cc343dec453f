/// <summary>
/// Sound table ids (SoundTemplateVO) the battle plays by name.
/// </summary>
public class AudioSoundId
{
    // A hero levels up: the same sound the hero panel plays for a level-up.
    public const int HERO_LVUP = AudioMgr.AUDIOID_HERO_LEVELUP;
}
