using System;
using System.Collections.Generic;
using UnityEngine;

public class MoneyTreeDataCenter
{
    /// <summary>
    /// One diamond value plus the number of drops of that value still left in the pool.
    /// </summary>
    public class MoneyTreeData
    {
        public int moneyTreeDiamond;
        public int moneyTreeNum;
    }

    /// <summary>
    /// A level of 0 means no template, so GetMoneyTreeVO returns null. RemoveAllDatas sets 0 even
    /// though the field starts at 1.
    /// </summary>
    public static int treeLv = 1;//摇钱树等级
    public static List<MoneyTreeData> moneyTreeDataList = new List<MoneyTreeData>();//摇钱树钻石信息
    public static bool isStartMove = false;//是否开启摇镜头
    public static bool isBuyPot = false;//是否购买摇钱树
    public static int totalDropCount = 0;//摇钱树掉落钻石总数量
    /// <summary>
    /// 0 selects the freeTimes percent in GetPlayOverGoldNum; any other value selects paytimes.
    /// </summary>
    public static byte isDouble = 0;//是否翻倍收获

    private static int _curReceiveGold = 0;//累积收益金币数
    /// <summary>
    /// The setter caps the value at the template's dropmax: with dropmax 500, setting 620 stores
    /// 500. There is no lower bound. With no template the value is stored as given.
    /// </summary>
    public static int curReceiveGold
    {
        get { return _curReceiveGold; }
        set
        {
            if (GetMoneyTreeVO() == null)
            {
                _curReceiveGold = value;
            }
            else
            {
                _curReceiveGold = value > GetMoneyTreeVO().dropmax ? GetMoneyTreeVO().dropmax : value;
            }
        }
    }

	/// <summary>
	/// 获取摇钱树初始化信息
	/// </summary>
	/// <param name="msg"></param>
    public static void GetShowMoneyInfo(GC_Show_GoldTree_Msg msg)
    {
        treeLv = msg.treeLv;
        // The flag is true only when the server sends 1.
        isBuyPot = msg.isTreasureBowl == 1;
        // The diamond drop pool is rebuilt for the level just received.
        SetMoneyTreeDiamondValues();
        DynamicDataCenter.ReceiveData(EmDataType.MoneyTreeInfo, 0);
    }

	/// <summary>
	/// 更新购买聚宝盆信息
	/// </summary>
	/// <param name="msg"></param>
    public static void UpdateBuyPotStatus(GC_Update_TreeTreasureBowl_Msg msg)
    {
        isBuyPot = msg.isTreasureBowl == 1;
        DynamicDataCenter.ReceiveData(EmDataType.MoneyTreeInfo, 0); 
    }

	/// <summary>
	/// 更新挑战摇钱树成功状态
	/// </summary>
    public static void GetChallengeMoneyTreeStatus()
    {
        DynamicDataCenter.ReceiveData(EmDataType.MoneyTreeChallenge, 0);
    }
	/// <summary>
	/// 更新奖励弹出框中的金币及钻石信息
	/// </summary>
	/// <param name="msg"></param>
    public static void UpdateAwardInfo(GC_Award_GoldTree_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.MoneyTreeShowAward, 0);
    }

    public static MoneyTreeTemplateVO GetMoneyTreeVO()
    {
        if (treeLv == 0)
        {
            return null;
        }
        MoneyTreeTemplateVO vo = MoneyTreeTemplateVODataCenter.GetTemplateVO(treeLv);
        return vo;
    }
	//领取奖励后置为0,需按照领取时摇钱树等级获取数据
    public static MoneyTreeTemplateVO GetMoneyTreeVOBuyLv(int lv) 
    {
        if (lv == 0)
        {
            return null;
        }
        MoneyTreeTemplateVO vo = MoneyTreeTemplateVODataCenter.GetTemplateVO(lv);
        return vo;
    }

    //设置钻石掉落信息
    public static void SetMoneyTreeDiamondValues()
    {
        // The pool is cleared even when there is no template. totalDropCount is reset only after
        // the null check, so in that case it keeps its old value.
        moneyTreeDataList.Clear();
        MoneyTreeTemplateVO vo = GetMoneyTreeVO();
        if (vo == null)
        {
            return;
        }
        totalDropCount = 0;
        // A slot with diamond value 0 is skipped. Example: 10×3 and 50×1 give two pool entries and
        // a totalDropCount of 4.
        if (vo.dropDiamond1 != 0)
        {
            SetMoneyTreeData(vo.dropDiamond1, vo.dropNum1);
            totalDropCount += vo.dropNum1;
        }
        if (vo.dropDiamond2 != 0)
        {
            SetMoneyTreeData(vo.dropDiamond2, vo.dropNum2);
            totalDropCount += vo.dropNum2;
        }
        if (vo.dropDiamond3 != 0)
        {
            SetMoneyTreeData(vo.dropDiamond3, vo.dropNum3);
            totalDropCount += vo.dropNum3;
        }
        if (vo.dropDiamond4 != 0)
        {
            SetMoneyTreeData(vo.dropDiamond4, vo.dropNum4);
            totalDropCount += vo.dropNum4;
        }
        if (vo.dropDiamond5 != 0)
        {
            SetMoneyTreeData(vo.dropDiamond5, vo.dropNum5);
            totalDropCount += vo.dropNum5;
        }
    }
    //组成钻石结构体
    private static void SetMoneyTreeData(int diamond, int num)
    {
        MoneyTreeData data = new MoneyTreeData();
        data.moneyTreeDiamond = diamond;
        data.moneyTreeNum = num;
        moneyTreeDataList.Add(data);
    }

    //获取触发进度对应表情的ImageID
    public static int GetImageidByTimes(int tempTimes, bool isChoose)
    {
        int tempImageId = 0;
        for (int i = 0; i < MoneyTreeIconTemplateVODataCenter.instance.array.Length;++i )
        {
            MoneyTreeIconTemplateVO vo = MoneyTreeIconTemplateVODataCenter.instance.array[i];
            if (vo.times == tempTimes)
            {
                tempImageId = isChoose ? vo.choose: vo.unchoose;
            }
        }
        return tempImageId;
    }


    //随机获取钻石数目
    public static int GetCurDropDiamondNum()
    {
        int diamond = 0;
        if (moneyTreeDataList.Count > 0)
        {
            // The upper bound is exclusive, so the index runs 0..Count-1. Each remaining entry is
            // equally likely whatever its count. Example: with [10×3, 50×1], either entry has a
            // 1/2 chance. An entry is removed when its count reaches 0, and an empty pool returns
            // 0.
            int random = UnityEngine.Random.Range(0, moneyTreeDataList.Count);
            diamond = moneyTreeDataList[random].moneyTreeDiamond;
            moneyTreeDataList[random].moneyTreeNum--;
            if (moneyTreeDataList[random].moneyTreeNum < 1)
            {
                moneyTreeDataList.RemoveAt(random);
            }
        }
        return diamond;
    }

    //达到结束条件获取领取的金币数（已算上奖励比例）
    public static int GetPlayOverGoldNum()
    {
        // Needs treeLv to be non-zero, because GetMoneyTreeVO returns null at level 0.
        int newPercent = GetMoneyTreeVO().freeTimes;
        int pWatchPercent = GetMoneyTreeVO().paytimes; 
        float awardGold = isDouble == 0 ? GetAward(curReceiveGold, newPercent) : GetAward(curReceiveGold, pWatchPercent);
        // The clamped gold times the chosen percent, rounded by Mathf.RoundToInt, which rounds .5
        // cases to the even integer.
        return Mathf.RoundToInt(awardGold);
    }

    public static float GetAward(int award, int precent)
    {
        return award * StaticDataCenter.GetPercent(precent);
    }

    public static void RemoveAllDatas()
    {
        // treeLv is reset before curReceiveGold, so the setter finds no template and stores 0
        // without a lookup.
        treeLv = 0;
        isDouble = 0;
        isBuyPot = false;
        isStartMove = false;
        totalDropCount = 0;
        curReceiveGold = 0;
        moneyTreeDataList.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.MoneyTreeInfo);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.MoneyTreeShowAward);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.MoneyTreeChallenge);
    }
}
