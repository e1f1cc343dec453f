/// <summary>
/// How AssetBundleLoader keeps a loaded bundle: Default bundles are unloaded once their asset is
/// taken; Audio bundles stay loaded (listed for ClearAudioAb) so their clips can still stream.
/// </summary>
public enum AssetBundleResType
{
    Default = 0,
    Audio = 1,
}
