using UnityEngine;

/// <summary>
/// God beast head icon: SetIcon shows a beast's head picture, SetEmpty shows the empty slot.
/// </summary>
public class BeastIconCtrl : MonoBehaviour
{
    public UIImageCtrl icon;
    public GameObject emptyObj;

    [HideInInspector]
    public PetTemplateVO petTemplate;

    public void SetIcon(PetTemplateVO vo)
    {
        if (vo == null)
        {
            SetEmpty();
            return;
        }
        petTemplate = vo;
        icon.gameObject.SetActive(true);
        icon.SetImage(vo.headIcon);
        if (emptyObj != null)
        {
            emptyObj.SetActive(false);
        }
    }

    public void SetEmpty()
    {
        petTemplate = null;
        icon.gameObject.SetActive(false);
        if (emptyObj != null)
        {
            emptyObj.SetActive(true);
        }
    }
}
