/*
 * Holds the pet state in static fields that are filled from two server messages, and offers
 * lookups over pet templates and lucky-value tips. OnPetReceived stores the full pet snapshot and
 * signals BeastData through DynamicDataCenter. OnPetUpDataReceived applies an upgrade result and,
 * when PetPanel is open, drives its effects. RemoveAllData resets the fields and drops the
 * BeastData entry together with its callbacks.
 */
using System.Collections.Generic;

public class PetDataCenter
{
    public static int curPetID = 0;
    public static int curUnrealID = 0;
    public static int openWishValue = 0;
    public static int critNum = 0;
    public static int curWishValue = 0;
    public static int sliderStartWishValue = 0;
    public static long curPower = 0;
    public static long curPetPower = 0;
    public static long lastTime = 0;
    public static bool isWaitServer = false;

    public static void OnPetReceived(GC_Show_Pet_Info_Msg msg)
    {
        curPetID = msg.id;
        openWishValue = msg.wishNum;
        curUnrealID = msg.onFashionDressId;
        curPetPower = msg.fight;
        ownPetUnrealList = msg.fashionDress;
        lastTime = msg.lastTime;
        DynamicDataCenter.ReceiveData(EmDataType.BeastData);
    }

    public static void OnPetUpDataReceived(GC_Pet_Up_Msg msg)
    {
        critNum = msg.crit;
        isWaitServer = false;
        // The value before the update is saved so the wish slider can animate from it, which means
        // it has to be captured before openWishValue is increased on the next line.
        sliderStartWishValue = openWishValue;
        // The message carries the gained amount rather than the new total, so it is added to the
        // old value: 30 plus a gain of 5 gives 35.
        openWishValue = openWishValue + msg.wishNum;
        curWishValue = msg.nowWishNum;
        // A fight value of zero leaves curPower unchanged.
        if (msg.fight != 0)
        {
            curPower = msg.fight;
        }
        if (PetPanel.Instance != null)
        {
            // For type 2 the panel's OnItemRelease runs first, and the fly effect then plays for
            // every type.
            if (msg.type == 2)
            {
                PetPanel.Instance.OnItemRelease();
            }
            PetPanel.Instance.SetUpEffectFly();
        }
    }

    #region function

    public static PetTemplateVO GetPetTempVO(int tempPetID,int tempUnrealID = 0)
    {
        int templateID;
        // A nonzero tempUnrealID takes priority over the pet ID, so (3, 12) looks up template 12
        // and (3, 0) looks up template 3.
        templateID = tempUnrealID == 0 ? tempPetID : tempUnrealID;
        return PetTemplateVODataCenter.GetTemplateVO(templateID);
    }

    public static string GetCurrentPetTips(float luckyValue)
    {
        var des = string.Empty;
        // The fraction is scaled by 10000 to compare with the template bounds, so 0.25 becomes
        // 2500. The first template whose inclusive range holds that value supplies the tip, and if
        // none matches the empty string is returned.
        float luckyValueTotal = luckyValue*10000;
        var petLuckyArray = PetLuckyValueTemplateVODataCenter.instance.array;
        foreach (PetLuckyValueTemplateVO tVo in petLuckyArray)
        {
            if (tVo.petValuelow <= luckyValueTotal && luckyValueTotal <= tVo.petValueup)
            {
                return StormLocalization.Get(tVo.describe);
            }
        }
        return des;
    }

    public static List<int> ownPetUnrealList = new List<int>();
    #endregion


    public static void RemoveAllData()
    {
       
        curPetID = 0;
        critNum = 0;
        curUnrealID = 0;
        openWishValue = 0;
        curWishValue = 0;
        sliderStartWishValue = 0;
        curPower = 0;
        curPetPower = 0;
        isWaitServer = false;
        ownPetUnrealList.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.BeastData);
      
    }
}
