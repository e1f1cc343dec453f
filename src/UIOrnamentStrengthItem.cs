using UnityEngine;

/// <summary>
/// One material slot of the ornament strengthen page. It shows a chosen ornament or an add button,
/// and forwards clicks to the handler through SendMessage: an empty slot asks for the choose list
/// (OnOpenOrnamentListClicked), the delete button removes its ornament (OnDeleteOrnamentClicked).
/// </summary>
public class UIOrnamentStrengthItem : MonoBehaviour
{
    public UIIconCtrl iconCtrl;

    public GameObject add;
    public GameObject delete;

    public UILabel lv;

    // Played on a filled slot when the strengthen starts.
    public UIParticleEffect strengthEffect;

    [HideInInspector]
    public OrnamentDataInfo ornamentData;
    GameObject handler;

    /// <summary>
    /// A null data empties the slot.
    /// </summary>
    public void SetBaseData(OrnamentDataInfo data, GameObject handler)
    {
        this.handler = handler;
        ornamentData = data;
        bool filled = data != null;
        add.SetActive(!filled);
        delete.SetActive(filled);
        iconCtrl.gameObject.SetActive(filled);
        if (filled)
        {
            iconCtrl.SetOrnamentWithOutName(data);
        }
        else
        {
            iconCtrl.SetNone();
        }
        if (null != lv)
        {
            lv.gameObject.SetActive(filled);
            lv.text = filled ? string.Format("Lv.{0}", data.OrnamentBagInfo.lv) : string.Empty;
        }
    }

    public void PlayItemStrengthEffect()
    {
        if (ornamentData != null && strengthEffect != null)
        {
            strengthEffect.Play();
        }
    }

    public void OnClick()
    {
        if (null != handler)
        {
            handler.SendMessage("OnOpenOrnamentListClicked", this);
        }
    }

    public void OnDeleteBtnClick()
    {
        if (null != handler && ornamentData != null)
        {
            handler.SendMessage("OnDeleteOrnamentClicked", this);
        }
    }
}
