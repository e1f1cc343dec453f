/*
 * Static store for activity state: a list of advert figure entries, which is filtered against
 * texture data on request, and exchange data whose remaining time counts down from the moment it
 * arrived. OnMaterialExchangeDataReceived writes the exchange list, the arrival time and the
 * duration together, and instanceMaterialExchangeRemianTime reads those values back on every
 * access.
 */
using System.Collections.Generic;
using UnityEngine;


//活动相关datacenter
public class AdvFigureBean
{
    public int textId;
    public int picId;
    public int moduleId;
    public int textureId;
    public int index;

}
public class ActivitydataCenter
{
    public static List<AdvFigureBean> CurremtAdvFigureList = new List<AdvFigureBean>();

  
    /// <summary>
    /// Returns a new list of only those entries whose picId finds a TextureData template, kept in
    /// stored order; a null source list gives an empty list, never null.
    /// </summary>
    public static List<AdvFigureBean> GetTextIdByOrder()
    {
        List<AdvFigureBean> retList = new List<AdvFigureBean>();
        if (CurremtAdvFigureList != null)
        {
            foreach (AdvFigureBean bean in CurremtAdvFigureList)
            {
                TextureData vo = TextureDataDataCenter.GetTemplateVO(bean.picId, true);
                if (vo != null)
                {
                    retList.Add(bean);
                }
            }
        }
        return retList;
    }





    public static GC_GET_STARGIFTBAG_DATA_Msg currentStarPacketData;

    public static List<ExchangeInfo> HaveExchangeList = new List<ExchangeInfo>();
    public static float instanceMaterialExchangeDataGetTime = 0;
    /// <summary>
    /// Seconds left, recomputed on each read: lastTime 600 received at realtime 100 and read at 250
    /// gives 600 - (250 - 100) = 450. It keeps falling below zero once the time is used up.
    /// </summary>
    public static float instanceMaterialExchangeRemianTime
    {
        get
        {
            return lastTime - (Time.realtimeSinceStartup - instanceMaterialExchangeDataGetTime);
        }
    }
    public static int lastTime = 0;

    public static void OnMaterialExchangeDataReceived(GC_Exchange_Data_Msg msg)
    {

        // The message's own list is stored, not a copy.
        HaveExchangeList = msg.infoList;
        // The arrival stamp and lastTime are both set before the panel refresh below, so the
        // countdown already reflects this message when that refresh runs.
        instanceMaterialExchangeDataGetTime = Time.realtimeSinceStartup;
        lastTime = msg.lastTime;


        //重置按键提示
        if (MainCityUIPanel.instance != null)
        {
            MainCityUIPanel.instance.ResetTopBtnGroup();
        }
    }
}
