/// <summary>
/// Animation clips of a model; AnimationController plays a clip by this name (ToString()).
/// Pose tables store the index in the last two digits of an id, so every value stays below 100.
/// None (-1) means no clip.
/// </summary>
public enum AniType
{
    None = -1,
    DaiJi01 = 0,
    ZhanDouDaiJi01,
    PaoBu01,
    ChuSheng01,
    SiWang01,
    SiWang02,
    BeiJi01,
    TiaoYue01,
    ShengLi01,
    ShiBai01,
    GongJi01,
    GongJi02,
    GongJi03,
    JiNeng01,
    JiNeng02,
    JiNeng03,
    JiNeng04,
    JiNeng01_Shen,
    GongJi01_PVP,
    GongJi02_PVP,
    GongJi03_PVP,
    JiNeng01_PVP,
    JiNeng02_PVP,
    JiNeng03_PVP,
    JiNeng01_XuLi_PVP,
}
