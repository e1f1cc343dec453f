using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The enhance tab of the equipment enhance and refining panel: the shown equipment with its level
/// and two main attributes, browsing through the bag's equipment, and the strengthen and auto
/// strengthen requests. When the server's bag update changes the shown equipment, the level and
/// attribute gains play on attAnimation.
/// </summary>
public class UIEquipEnhanceAttPanel : MonoBehaviour
{
    public GameObject btnPreEquip;
    public GameObject btnNextEquip;
    public UIIconCtrl equipIcon;
    public UILabel lblEquipAndHeroName;

    // Level row and the two attribute rows; the labels name the attributes.
    public EquipEnhanceAttributeChangingAnimation attAnimation;
    public UILabel lblAtt1Name;
    public UILabel lblAtt2Name;

    public UIParticleEffect strengthEffect;

    private EquipDataInfo equipDataInfo;
    private List<EquipDataInfo> dataInfoList = new List<EquipDataInfo>();
    private int curEquipIndex = -1;

    /// <summary>
    /// With no equipment given, the first of the sorted bag list is shown.
    /// </summary>
    public void OnOpen(EquipDataInfo equip = null)
    {
        gameObject.SetActive(true);
        equipDataInfo = equip;
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, UpdateShowEquipUI, true);
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateShowEquipUI);
    }

    public void OnPreEquipBtnClicked()
    {
        if (curEquipIndex > 0)
        {
            curEquipIndex--;
            equipDataInfo = dataInfoList[curEquipIndex];
            UpdateChangeEquipButtonState();
            attAnimation.Stop();
            SetEquipInfo();
        }
    }

    public void OnNextEquipBtnClicked()
    {
        if (curEquipIndex < dataInfoList.Count - 1)
        {
            curEquipIndex++;
            equipDataInfo = dataInfoList[curEquipIndex];
            UpdateChangeEquipButtonState();
            attAnimation.Stop();
            SetEquipInfo();
        }
    }

    /// <summary>
    /// equipmentChangedKey makes the bag update of this equipment call OnEquimentChanged.
    /// </summary>
    public void OnStrengthenBtnClicked()
    {
        if (equipDataInfo == null)
        {
            return;
        }
        BagDataCenter.equipmentChangedKey = equipDataInfo.equipBagInfo.key;
        EquipCGMessage.CG_Streng_Equip(equipDataInfo.equipBagInfo.key);
    }

    public void OnAutoStrengthenBtnClicked()
    {
        if (equipDataInfo == null)
        {
            return;
        }
        BagDataCenter.equipmentChangedKey = equipDataInfo.equipBagInfo.key;
        EquipCGMessage.CG_QuickStreng_Equip(equipDataInfo.equipBagInfo.key);
    }

    public void OnStrengthenSucced(GC_Streng_Equip_Msg msg)
    {
        if (msg.feedback != BagDataCenter.FeedBackSuccess)
        {
            return;
        }
        PlayStrengthenEffect();
        if (msg.isCrit > 0)
        {
            UIPopTipsManager.PopText(string.Format("Lv.+{0}", msg.lvUp), true);
        }
    }

    public void OnAutoStrengthenFinished(GC_QuickStreng_Equip_Msg msg)
    {
        if (msg.feedback == BagDataCenter.FeedBackSuccess)
        {
            PlayStrengthenEffect();
        }
    }

    /// <summary>
    /// Plays the level and attribute gains of the shown equipment from oldData to newData.
    /// </summary>
    public void OnEquimentChanged(EquipBagInfo oldData, EquipBagInfo newData)
    {
        if (equipDataInfo == null || equipDataInfo.equipBagInfo.key != newData.key)
        {
            return;
        }
        int[] oldValues = GetMainAttValues(oldData.lv);
        int[] newValues = GetMainAttValues(newData.lv);
        attAnimation.Play(oldData.lv, oldValues[0], oldValues[1],
            newData.lv - oldData.lv, newValues[0] - oldValues[0], newValues[1] - oldValues[1], null);
    }

    private void PlayStrengthenEffect()
    {
        AudioMgr.PlaySound(AudioMgr.AUDIOID_EQUIP_STRENGTH);
        if (strengthEffect != null)
        {
            strengthEffect.Play();
        }
    }

    /// <summary>
    /// Rebuilds and re-sorts the bag list on every data push, then finds the shown equipment again
    /// by key; if it is gone the first one is shown.
    /// </summary>
    private void UpdateShowEquipUI(params object[] objs)
    {
        dataInfoList = new List<EquipDataInfo>(BagDataCenter.GetEquipsInBag());
        foreach (EquipDataInfo t in dataInfoList)
        {
            t.UpdateSortValue();
        }
        dataInfoList.Sort(EquipDataInfo.EquipBagListSortFunc);
        curEquipIndex = equipDataInfo == null ? -1 : dataInfoList.FindIndex(e => e.equipBagInfo.key == equipDataInfo.equipBagInfo.key);
        if (curEquipIndex < 0 && dataInfoList.Count > 0)
        {
            curEquipIndex = 0;
        }
        equipDataInfo = curEquipIndex < 0 ? null : dataInfoList[curEquipIndex];
        UpdateChangeEquipButtonState();
        SetEquipInfo();
    }

    private void UpdateChangeEquipButtonState()
    {
        btnPreEquip.SetActive(curEquipIndex > 0);
        btnNextEquip.SetActive(curEquipIndex < dataInfoList.Count - 1);
    }

    private void SetEquipInfo()
    {
        if (equipDataInfo == null || equipDataInfo.equipTemplateVO == null)
        {
            return;
        }
        EquipTemplateVO tmpl = equipDataInfo.equipTemplateVO;
        equipIcon.SetEquipWithOutName(equipDataInfo);
        string name = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(tmpl.grade), StormLocalization.Get(tmpl.nameID));
        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(equipDataInfo.equipBagInfo.heroKey);
        if (heroData != null)
        {
            name += string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(0), StormLocalization.Get(heroData.heroTmpl.nameType));
        }
        lblEquipAndHeroName.text = name;

        string[] names = GetMainAttNames();
        lblAtt1Name.text = names[0];
        lblAtt2Name.text = names[1];
        // A strengthen's gains play first (OnEquimentChanged runs just before the bag's push).
        if (!attAnimation.IsPlaying())
        {
            int[] values = GetMainAttValues(equipDataInfo.equipBagInfo.lv);
            attAnimation.ShowValue(equipDataInfo.equipBagInfo.lv, values[0], values[1], 0, 0, 0);
        }
    }

    /// <summary>
    /// The first two attributes the template gives (attack, magic resist, armor, hp, in that
    /// order), each as base plus gain per level times lv.
    /// </summary>
    private int[] GetMainAttValues(int lv)
    {
        EquipTemplateVO tmpl = equipDataInfo.equipTemplateVO;
        int[] attributeArray = new int[] { tmpl.attack, tmpl.magicResistance, tmpl.armor, tmpl.hp };
        int[] attributeupArray = new int[] { tmpl.attackUp, tmpl.magicResistanceUp, tmpl.armorUp, tmpl.hpUp };
        int[] values = new int[2];
        int n = 0;
        for (int i = 0; i < attributeArray.Length && n < 2; i++)
        {
            if (attributeArray[i] != 0)
            {
                values[n++] = attributeArray[i] + attributeupArray[i] * lv;
            }
        }
        return values;
    }

    private string[] GetMainAttNames()
    {
        EquipTemplateVO tmpl = equipDataInfo.equipTemplateVO;
        int[] attributeArray = new int[] { tmpl.attack, tmpl.magicResistance, tmpl.armor, tmpl.hp };
        string[] keyArray = new string[] { "EquipRefineType1", "EquipRefineType10", "EquipRefineType2", "EquipRefineType3" };
        string[] names = new string[] { string.Empty, string.Empty };
        int n = 0;
        for (int i = 0; i < attributeArray.Length && n < 2; i++)
        {
            if (attributeArray[i] != 0)
            {
                names[n++] = StormLocalization.Get(keyArray[i]) + ":";
            }
        }
        return names;
    }
}
