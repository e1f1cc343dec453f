/*
 * Holds the harem entries received for the player. It returns the localized attribute name for a
 * harem skill type and collects the ids of harem heroes whose status marks them as in battle.
 */
using System.Collections.Generic;
using UnityEngine;
public class HaremDataCenter
{
    //表示后宫选择英雄界面选中的英雄
    public enum HaremSkillType
    {
        /// <summary>
        /// Numbering starts at 1 so each value indexes the non-empty part of the attribute key
        /// table.
        /// </summary>
        attactType = 1,//攻击类型的英雄
        pyhsicType,  //防御类型英雄 
        hpType,      //生命类型英雄
        magicType    //魔御类型英雄

    };
   //后宫里面神女没有跟创角色时候生成的神女
   public static List<Harem> HaremListdata = new List<Harem>();


   /// <summary>
   /// 属性名字获取
   /// </summary>
   /// <param name="hstype"></param>
   public static string GetAttributeName(HaremSkillType hstype)
   {
       int attributeID = (int)hstype;
       // The enum value indexes this table directly. For example, attactType (1) picks the attack
       // key and index 0 stays empty.
       string[] attributeNames = new string[] {  string.Empty, "Id_General_Attack2", "Id_General_PhyDefense2", 
                                                    "Id_General_Hp2", "Id_General_Critical2", "Id_General_Tinacity2",
                                                    "Id_General_Dodge2", "Id_General_HitRate2", "Id_General_Parry2",
                                                    "Id_General_Storm2", "Id_General_MagDefense2", "Id_General_DamageAddition2",
                                                    "Id_General_DamageReduction2", "Id_General_LastDamageAddition2", "Id_General_LastDamageReduction2"};
       if (attributeID > 0 && attributeID < attributeNames.Length)
       {
           return StormLocalization.Get(attributeNames[attributeID]);
       }
       return string.Empty;
   }

   /// <summary>
   /// 请求后宫英雄已经上阵的英雄
   /// </summary>
   public static List<int> GetHaremHeroList()
   {
       List<int> haremHerotemids=new List<int>();
       //查找是否已经上阵了这个后宫英雄
       foreach (Harem harem in HaremListdata)
       {
           // Only entries whose status equals HAREM_IN_BATTLE_YES are collected; the result is
           // empty when none match.
           if (harem.haremStatu == (int)HaremStatus.HAREM_IN_BATTLE_YES)//上阵了
           {
               haremHerotemids.Add(harem.haremId);
           }
       }
       return haremHerotemids;
   }
}
