using System;

/// <summary>
/// 道具数据VO
/// </summary>
[Serializable]
public class ItemTemplateVO
{
    /// <summary>
    /// itmeID keeps this spelling; Unity serializes by field name, so it is the key.
    /// </summary>
    public int itmeID;//道具ID
    public string name;//道具名
    public string nameID;//名称ID
    public string display;//选中描述
    public string displayID;//选中描述ID
    public int type;//道具类型
    public int piture;//图标ID
    public int uppicture;//角标ID
    public int isAdd;//是否叠加
    public int addMax;//叠加上限
    public int batchUse;//可否批量使用
    public int use;//使用方式
    public int useID;//使用方式说明语言包
    public int trait;//特性
    public int isSale;//是否可售卖
    public int recyclingPrice;//回收价格
    public int moneyType;//回收货币
    public int cost;//价格
    public int shopModel;//购买模式
    public int purchaseQuantity;//购买数量
    /// <summary>
    /// 1 means permanent, so a one-second lifetime cannot be expressed; 86400 would mean one day.
    /// </summary>
    public int lasttime;//1为永久,其他数字代表几秒几秒消失
    public string usePanel;//点击道具打开哪个界面
    public int usePanelID;//用语言包
    public int statistics;//战力
    public int uselevel;//使用等级
    public int isGold;//属于重要提示物品
    public int isDistribution;//直接合成
    public int sort;//展示顺序
    public int synthetic;//特性
    public int syntheticID;
    public int itemWay;//道具系统获取方式
    public int itemUseNub;//道具使用体力值上限
    public int openItemNub;//打开道具可获得数量（掉落ID）
    public int isOpen;//是否可以自动打开
    public ItemTemplateVO()
	{
    }
}
