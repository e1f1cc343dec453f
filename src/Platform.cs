/// <summary>
/// 渠道号, 与 PlatformManager.platformType 比较. Default 即 PlatformManager.PLATFORM_NOPLATFORM (游戏自有账号登录);
/// 其余渠道在本版本没有 SDK 包装, 取不与 PlatformManager 任何渠道号相同的值.
/// </summary>
public class Platform
{
    public const int Default = 0;
    public const int ExplorerPC = -1;
    public const int byindonesia = -2;
    public const int netease = -3;
}
