/*
 * Shows the result of a pet star-up or advance: before and after portraits, a wish-value message
 * and four stats (hp, attack, physical and magic defense). The stats start at the old template's
 * values beside "+delta" labels. When the panel's animation ends, OnEndAnimaPlayEnd swaps in the
 * stored new values and drops the callback. Opening needs the PetUpSuccessType as the first
 * argument.
 */
using UnityEngine;

public class PetUpSuccessPanel : UIPanelCtrlBase
{
    public PetPortraitCtrl fromPortrait;
    public PetPortraitCtrl toPortrait;

    public UILabel successTitle;
    public UILabel successDes;
    //成长提升
    public NumberEffect upgrodeToPower;
    //升级属性
    public NumberEffect labelHpTo;
    public NumberEffect labelAttackTo;
    public NumberEffect labelPhyDefTo;
    public NumberEffect labelMagDefTo;
    public UILabel labelHpDelta;
    public UILabel labelAttackDelta;
    public UILabel labelPhyDefDelta;
    public UILabel labelMagDefDelta;

    /// <summary>
    /// Target stat values held between SetData and the end-of-animation callback.
    /// </summary>
    private int toAtt;
    private int toHp;
    private int toMagDef;
    private int toPhyDef;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj.Length > 0)
        {
            // Only the first argument is read; with none, the panel opens with no data and logs an
            // error.
            InitData((PetUpSuccessType)obj[0]);
        }
        else
        {
            Debug.LogError("obj's length is wrong");
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    private void InitData(PetUpSuccessType successType)
    {
        PetTemplateVO curSacredVO = PetTemplateVODataCenter.GetTemplateVO(PetDataCenter.curPetID);
        // Default pair, used for advance: the current template ID and the next ID.
        PetTemplateVO newSacredVO = PetTemplateVODataCenter.GetTemplateVO(PetDataCenter.curPetID+1);
        switch (successType)
        {
           case PetUpSuccessType.PetStarUp:
                fromPortrait.SetStrengthenInfo(curSacredVO.headIcon, curSacredVO.sacredStar - 1, StormLocalization.Get(curSacredVO.sacredNameID), PetDataCenter.curPetPower, curSacredVO.grade);
                toPortrait.SetStrengthenInfo(curSacredVO.headIcon, curSacredVO.sacredStar, StormLocalization.Get(curSacredVO.sacredNameID), PetDataCenter.curPower, curSacredVO.grade);
                successDes.text = string.Format(StormLocalization.Get("pet_StarUp_AddWishValue"), PetDataCenter.curWishValue);
                // For a star-up the current ID is already the new one, so the pair shifts back:
                // the current template becomes the new one and ID minus 1 the old. curPetID 105
                // compares 104 with 105.
                newSacredVO = curSacredVO;
                curSacredVO = PetTemplateVODataCenter.GetTemplateVO(PetDataCenter.curPetID - 1);
                break;
           case PetUpSuccessType.PetAdvance:
                fromPortrait.SetAdvanceInfo(curSacredVO.headIcon, StormLocalization.Get(curSacredVO.sacredNameID), PetDataCenter.curPetPower, curSacredVO.sacredLv, curSacredVO.grade);
                toPortrait.SetAdvanceInfo(newSacredVO.headIcon, StormLocalization.Get(newSacredVO.sacredNameID), PetDataCenter.curPower, newSacredVO.sacredLv, newSacredVO.grade);
                successDes.text = string.Format(StormLocalization.Get("Pet_AdvanUp_AddWishValue"), PetDataCenter.curWishValue);
                break;
        }
        // Any other success type keeps the default pair and sets no portraits.
        SetData(curSacredVO, newSacredVO);
    }

    private void SetData(PetTemplateVO oldData, PetTemplateVO newData)
    {
        // A missing template at either ID leaves the stat widgets and the animation callback
        // untouched.
        if (oldData == null || newData == null)
            return;

        //成长度
        labelAttackTo.numValue = oldData.attack;
        labelPhyDefTo.numValue = oldData.armor;
        labelMagDefTo.numValue = oldData.magicResistance;
        labelHpTo.numValue = oldData.hp;

        toAtt = newData.attack;
        toHp = newData.hp;
        toMagDef = newData.magicResistance;
        toPhyDef = newData.armor;

        // Each label shows new minus old after a plus sign; attack 120 to 150 shows +30.
        labelAttackDelta.text = "+" + (newData.attack - oldData.attack).ToString();
        labelPhyDefDelta.text = "+" + (newData.armor - oldData.armor).ToString();
        labelMagDefDelta.text = "+" + (newData.magicResistance - oldData.magicResistance).ToString();
        labelHpDelta.text = "+" + (newData.hp - oldData.hp).ToString();

        // The new values are shown only once the panel's animation finishes.
        animMgr.playOverCallBack = OnEndAnimaPlayEnd;
    }

    public void OnEndAnimaPlayEnd()
    {
        labelAttackTo.numValue = toAtt;
        labelPhyDefTo.numValue = toPhyDef;
        labelMagDefTo.numValue = toMagDef;
        labelHpTo.numValue = toHp;
        // Cleared so the callback runs once for each SetData.
        animMgr.playOverCallBack = null;
    }

    public void OnClick()
    {
        CloseClick();
        // After closing, hands over to the pet panel to play its wish-value effect.
        PetPanel.Instance.SetWishEffectFly();
    }
}
