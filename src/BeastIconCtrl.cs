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

    /// <summary>A player's pet as the server sends it: its own template (no fashion dress).</summary>
    public void SetIcon(RolePet pet)
    {
        SetIcon(pet == null ? null : PetDataCenter.GetPetTempVO(pet.petId, 0));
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
