using UnityEngine;

/// <summary>
/// Looks up the asset bundle of a scene mark or of a model resource id in the mark tables
/// (InstanceMarkTemplateVO: a normal and a nice bundle per resource id, plus the model's change
/// flag; DecorationMarkTemplateVO: the bundle of a decoration) and gives it to the mark as its
/// main asset, which AssetBundleLoader.LoadAssetMark then loads.
/// </summary>
public class InstanceMarkManager
{
    private static InstanceMarkManager instance;

    public static InstanceMarkManager GetInstance()
    {
        if (instance == null)
        {
            instance = new InstanceMarkManager();
        }
        return instance;
    }

    /// <summary>
    /// True when the mark's id has a bundle; the bundle becomes the mark's main asset.
    /// </summary>
    public bool GetAssetBundleName(InstanceMark mark)
    {
        if (mark == null)
        {
            return false;
        }
        return mark.AddAsset(GetAssetBundleNameByResourseId(mark.id), true);
    }

    public bool GetDecorationAssetBundleName(DecorationMark mark)
    {
        if (mark == null)
        {
            return false;
        }
        DecorationMarkTemplateVO vo = DecorationMarkTemplateVODataCenter.GetTemplateVO(mark.id, true);
        if (vo == null)
        {
            return false;
        }
        return mark.AddAsset(vo.assetBundleName, true);
    }

    /// <summary>
    /// A club NPC shows the nice model when its mark asks for it.
    /// </summary>
    public static string GetClubNPCAssetBundleNameByMark(FunctionNpcMark mark)
    {
        string assetBundleName = GetAssetBundleNameByResourseId(mark.id, mark.isNice);
        mark.AddAsset(assetBundleName, true);
        return assetBundleName;
    }

    /// <summary>
    /// The nice bundle when asked for and the table has one, else the normal bundle; null for an
    /// unknown id.
    /// </summary>
    public static string GetAssetBundleNameByResourseId(int resourseId, bool nice = false)
    {
        InstanceMarkTemplateVO vo = InstanceMarkTemplateVODataCenter.GetTemplateVO(resourseId, true);
        if (vo == null)
        {
            return null;
        }
        if (nice && !string.IsNullOrEmpty(vo.niceAssetBundleName))
        {
            return vo.niceAssetBundleName;
        }
        return vo.assetBundleName;
    }

    public static int GetModelChangeByResourseId(int resourseId)
    {
        InstanceMarkTemplateVO vo = InstanceMarkTemplateVODataCenter.GetTemplateVO(resourseId, false);
        if (vo == null)
        {
            return 0;
        }
        return vo.change;
    }
}
