using System;

/// <summary>
/// 离线收益数据VO
/// </summary>
[Serializable]
public class IdleearnTemplateVO
{

    public int ID;//id
    /// <summary>
    /// Three guaranteed rewards come first, each a type, id and count triple; their suffixes have
    /// two digits, unlike the later groups.
    /// </summary>
    public int rewardType01;//第1个必掉奖励类型      （物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId01;//第1个必掉奖励id (货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java)
    public int rewardCount01;//第1个必掉奖励数量
    public int rewardType02;//第2个必掉奖励类型      （物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId02;//第2个必掉奖励id (货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java)
    public int rewardCount02;//第2个必掉奖励数量
    public int rewardType03;//第3个必掉奖励类型      （物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId03;//第3个必掉奖励id (货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java)
    public int rewardCount03;//第3个必掉奖励数量

    /// <summary>
    /// A percent per hour: 25 gives a 25% chance in each idle hour, so about 2.5 expected drops
    /// over 10 hours.
    /// </summary>
    public int itemDropRate1;//挂机道具每小时掉落概率(%) 
    public int itemDropType1;//挂机道具1类型         （物品类型定义查看表:ItemTyPeTemplateVO;）
    public int itemDropId1;//(货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java)
    public int itemDropReward1;//挂机道具1数量 
    public int itemDropRate2;//挂机道具1总权重

    /// <summary>
    /// WeightTotal, NoDropRate and DropRate1 to 10 are strings, so any arithmetic must parse them
    /// first.
    /// </summary>
    public string WeightTotal;//挂机道具1权重
    public int nodropWeight;
    public string NoDropRate; //挂机道具1掉落概率(%)		 
    /// <summary>
    /// Ten fixed ordinary drop slots follow, each with type, id, count, an int weight, rate text
    /// and a description.
    /// </summary>
    public int rewardType1;//普通掉落物品类型	（物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId1;//物品ID（货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java）
    public int reward1;//物品数量    
    /// <summary>
    /// Weights are relative: dropWeight values of 20 and 30 beside a nodropWeight of 50 would give
    /// 20%, 30% and a 50% chance of nothing if drawn together.
    /// </summary>
    public int dropWeight1; //普通掉落物品1权重	
    public string DropRate1;//普通掉落物品1概率				
    public string reward1Desc;//普通掉落物品1描述		 

    public int rewardType2;//普通掉落物品类型	（物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId2;//物品ID（货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java）
    public int reward2;//物品数量    
    public int dropWeight2; //普通掉落物品2权重	
    public string DropRate2;//普通掉落物品2概率				
    public string reward2Desc;//普通掉落物品2描述	

    public int rewardType3;//普通掉落物品类型	（物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId3;//物品ID（货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java）
    public int reward3;//物品数量    
    public int dropWeight3; //普通掉落物品3权重	
    public string DropRate3;//普通掉落物品3概率				
    public string reward3Desc;//普通掉落物品3描述		 

    public int rewardType4;//普通掉落物品类型	（物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId4;//物品ID（货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java）
    public int reward4;//物品数量    
    public int dropWeight4; //普通掉落物品4权重	
    public string DropRate4;//普通掉落物品4概率				
    public string reward4Desc;//普通掉落物品4描述	

    public int rewardType5;//普通掉落物品类型	（物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId5;//物品ID（货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java）
    public int reward5;//物品数量    
    public int dropWeight5; //普通掉落物品5权重	
    public string DropRate5;//普通掉落物品5概率				
    public string reward5Desc;//普通掉落物品5描述	

    public int rewardType6;//普通掉落物品类型	（物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId6;//物品ID（货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java）
    public int reward6;//物品数量    
    public int dropWeight6; //普通掉落物品6权重	
    public string DropRate6;//普通掉落物品6概率				
    public string reward6Desc;//普通掉落物品6描述	

    public int rewardType7;//普通掉落物品类型	（物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId7;//物品ID（货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java）
    public int reward7;//物品数量    
    public int dropWeight7; //普通掉落物品7权重	
    public string DropRate7;//普通掉落物品7概率				
    public string reward7Desc;//普通掉落物品7描述	

    public int rewardType8;//普通掉落物品类型	（物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId8;//物品ID（货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java）
    public int reward8;//物品数量    
    public int dropWeight8; //普通掉落物品8权重	
    public string DropRate8;//普通掉落物品8概率				
    public string reward8Desc;//普通掉落物品8描述	

    public int rewardType9;//普通掉落物品类型	（物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId9;//物品ID（货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java）
    public int reward9;//物品数量    
    public int dropWeight9; //普通掉落物品9权重	
    public string DropRate9;//普通掉落物品9概率				
    public string reward9Desc;//普通掉落物品9描述		 

    /// <summary>
    /// Slot 10 is the last; an eleventh drop needs six new fields.
    /// </summary>
    public int rewardType10;//普通掉落物品类型	（物品类型定义查看表:ItemTyPeTemplateVO;）
    public int rewardId10;//物品ID（货币和客户端定义道具读表:ItemTemplate.xlsx;服务端定义道具:ItemTemplateService.java）
    public int reward10;//物品数量    
    public int dropWeight10; //普通掉落物品10权重	
    public string DropRate10;//普通掉落物品10概率				
    public string reward10Desc;//普通掉落物品10描述	

}
