/// <summary>
/// Artifact data information.
/// </summary>
public class ArtifactDataInfo
{
    public ArtifactData artifactBagInfo;
    public ArtifactTemplateVO artifactTempVO;

    /// <summary>
    /// 装备背包排序规则  (主角>装备等级>强化等级>技能ID)
    /// </summary>
    /// <returns>The list sort func.</returns>
    /// <param name="artifactDataA">Artifact data a.</param>
    /// <param name="artifactDataB">Artifact data b.</param>
    public static int BagListSortFunc(ArtifactDataInfo artifactDataA, ArtifactDataInfo artifactDataB)
    {
        // Comparison for List.Sort that puts larger values first at each tier; when either side
        // lacks bag data, only the template's artifactID is compared.
        if (artifactDataA.artifactBagInfo != null && artifactDataB.artifactBagInfo != null)
        {
            // A nonzero heroKey on either side ends the comparison here, so two equipped artifacts
            // with equal keys compare as 0 without reaching grade or level sum.
            if (artifactDataA.artifactBagInfo.heroKey != 0 || artifactDataB.artifactBagInfo.heroKey != 0)
            {
                return artifactDataB.artifactBagInfo.heroKey.CompareTo(artifactDataA.artifactBagInfo.heroKey);
            }
            if (artifactDataA.artifactBagInfo.artifactGrade != artifactDataB.artifactBagInfo.artifactGrade)
            {
                return artifactDataB.artifactBagInfo.artifactGrade.CompareTo(artifactDataA.artifactBagInfo.artifactGrade);
            }
            if (GetArtifactStrengSum(artifactDataA) != GetArtifactStrengSum(artifactDataB))
            {
                // The negated ascending comparison puts the higher sum first: 12 sorts before 7.
                return -GetArtifactStrengSum(artifactDataA).CompareTo(GetArtifactStrengSum(artifactDataB));
            }
        }
        // Reached when bag data is missing or grade and sum tie, ordering by descending
        // artifactID.
        return artifactDataB.artifactTempVO.artifactID.CompareTo(artifactDataA.artifactTempVO.artifactID);
    }

    /// <summary>
    /// Totals propLevel over StrengPropList, giving 0 for an empty list; it needs artifactBagInfo
    /// set, which the sort checks first.
    /// </summary>
    private static int GetArtifactStrengSum(ArtifactDataInfo artifactDataInfo)
    {
        int sum = 0;
        for (int i = 0; i < artifactDataInfo.artifactBagInfo.StrengPropList.Count; i++)
        {
            sum += artifactDataInfo.artifactBagInfo.StrengPropList[i].propLevel;
        }
        return sum;
    }
}
