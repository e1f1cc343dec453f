/*
 * Shows popup text in two ways. PopText with bfly true adds the text to a static queue. Update
 * starts one queued item only when the static bCanFly gate is open, and the gate stays shut until
 * CheckNext opens it again. StarFly reuses the oldest FlyTipsCtrl if it is no longer active and
 * otherwise creates one from the prefab, then moves it to the end of the list. With bfly false the
 * text goes straight to popTipsCtrl.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 用来显示弹出文本信息
/// </summary>
public class UIPopTipsManager : MonoBehaviour
{
    //文本显示的起点信息
    public const    float FLOW_START_Y  = -200f;

    //弹出系统的弹出飄字控件
    public          PopTipsCtrl popTipsCtrl;
    //飄字的预制体
    public          GameObject  flyTipsPrefab;
       
    //当前脚本实例
    public static   UIPopTipsManager instance;
    //需要飞行的FlyTips列表
    private static  LinkedList<FlyTipsCtrl> flowList    = new LinkedList<FlyTipsCtrl>();
    //需要显示飄字数据队列
    private static  Queue<FlowTextData>     dataList    = new Queue<FlowTextData>();
    //是否可以飞行
    private static  bool                    bCanFly     = true;

    //界面加载
    void Awake()
    {
        instance = this;
    }

    //界面禁用
    void OnDisable()
    {
        // Disabling drops all pending texts and forgets the tracked instances. Existing instances
        // stay as children but are no longer reused.
        flowList.Clear();
        dataList.Clear();
    }

    //界面销毁
    void OnDestroy()
    {
        instance    = null;
    }
    
    void Update()
    {
        // This loop runs at most once per frame, because the gate closes after one start.
        while (bCanFly && dataList.Count > 0)
        {
            StarFly(dataList.Dequeue());
            bCanFly = false;
        }
    }

    /// <summary>
    /// 飄字飞行
    /// </summary>
    /// <param name="data"></param>
    private    void StarFly(FlowTextData data)
    {
        //提示信息
        string notice   = data.text;
        //颜色
        string color    = data.color;

        //获取一个可以飞行的飄字对象
        FlyTipsCtrl flyTips = null;

        // Only the head is checked. Each used control is moved to the tail, so the head is the
        // least recently started; if it is still active, a new instance is created.
        if (flowList.Count > 0)
        {
            flyTips = flowList.First.Value;

            if (flyTips.isActived)
            {
                flyTips = null;
            }
            else
            {
                //从链表中移除一个未激活的FlyTips控件
                flowList.RemoveFirst();
            }
        }

        if (flyTips == null)
        {
            GameObject flyObj = GameObject.Instantiate(flyTipsPrefab);
            flyObj.transform.parent     = transform;
            flyObj.transform.localScale = Vector3.one;
            flyTips = flyObj.GetComponent<FlyTipsCtrl>();
        }

        if (flyTips != null)
        {
            // Both reused and new controls go to the tail, which keeps the list in start order.
            flowList.AddLast(flyTips);

            //设置飄字的信息
            flyTips.Init(notice, color, new Vector3(0f, FLOW_START_Y, 0f));
        }
    }


    /// <summary>
    /// 开启下一个飄字
    /// </summary>
    public static void CheckNext()
    {
        bCanFly = true;
    }

    public static void OneEnd() { }

    /// <summary>
    /// 显示飄字
    /// </summary>
    /// <param name="notice"></param>
    /// <param name="bfly"></param>
    /// <param name="color"></param>
    public static void PopText(string notice, bool bfly = true, string color = "ffffff")
    {
        //提示信息
        if (string.IsNullOrEmpty(notice) == true)
        {
            // Null or empty text is ignored without queuing anything.
            return;
        }

        FlowTextData data = new FlowTextData(notice, color);

        if (bfly)
        {
            dataList.Enqueue(data);
        }
        else
        {
            // The direct path uses the instance, so it depends on Awake having run.
            instance.popTipsCtrl.Init(notice, color, new Vector3(0f,FLOW_START_Y,0f));
        }
    }
}
