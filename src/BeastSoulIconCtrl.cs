using UnityEngine;

/// <summary>
/// One soul (flag) slot of a god beast: shows the flag's picture, or hides for flag id 0 or an id
/// with no template.
/// </summary>
public class BeastSoulIconCtrl : MonoBehaviour
{
    public UIImageCtrl icon;

    [HideInInspector]
    public int flagId;

    public void SetInfo(int flagId)
    {
        this.flagId = flagId;
        FlagTemplateVO templateVO = flagId == 0 ? null : FlagTemplateVODataCenter.GetTemplateVO(flagId, true);
        if (templateVO == null)
        {
            icon.gameObject.SetActive(false);
            return;
        }
        icon.gameObject.SetActive(true);
        icon.SetImage(templateVO.picture);
    }
}
