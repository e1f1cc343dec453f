/*
 * Shows the result of an artifact grade advance: the old and new artifact icons and the skill text
 * at the new grade.
 */
using UnityEngine;

public class UIArtifactAdvanceSuccessPanel : UIPanelCtrlBase
{
    public UIIconCtrl fromIconCtrl;
    public UIIconCtrl toIconCtrl;
    public UILabel lblNewSkill;
    public GameObject successObj;

    private ArtifactTemplateVO artifactTempVOOld = null;
    private ArtifactTemplateVO artifactTempVONew = null;

    protected override void _OnOpen(params object[] obj)
    {
        // Acts only when exactly two arguments arrive, the old ArtifactData first and the new one
        // second; anything else leaves the panel as it was.
        if (obj != null && obj.Length == 2)
        {
            ArtifactGradeUped((ArtifactData)obj[0], (ArtifactData)obj[1]);
        }
    }

    void Update()
    {
        
    }
    
    private void ArtifactGradeUped(ArtifactData oldData, ArtifactData newData)
    {
        // successObj is hidden each time; if either template lookup fails the method logs and
        // returns before any icon or label is set.
        successObj.SetActive(false);
        artifactTempVOOld = ArtifactTemplateVODataCenter.GetTemplateVO(oldData.artifactId);
        artifactTempVONew = ArtifactTemplateVODataCenter.GetTemplateVO(newData.artifactId);
        if (artifactTempVOOld == null || artifactTempVONew == null)
        {
            Debug.LogError("artifactVOOld or artifactVONew is null!");
            return;
        }
        string _name = string.Empty;
        // Both names use the quality color for 0 rather than the grade; the grade is passed to
        // SetInfo separately.
        _name = MUtils.GetHeroQualityColor(0)
            + StormLocalization.Get(artifactTempVOOld.artifactName) + "[-]";
        this.fromIconCtrl.SetInfo(_name, 0, artifactTempVOOld.Icon, oldData.artifactGrade, 0, null);
        this.lblNewSkill.text = ArtifactDataCenter.GetArtifactSkillDes(artifactTempVONew, newData.artifactGrade);
        _name = MUtils.GetHeroQualityColor(0)
            + StormLocalization.Get(artifactTempVONew.artifactName) + "[-]";
        this.toIconCtrl.SetInfo(_name, 0, artifactTempVONew.Icon, newData.artifactGrade, 0, null);
    }
}
