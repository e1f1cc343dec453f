/*
 * Keeps lblServerTime showing the server clock, refreshed on start, every frame and on pause
 * calls.
 */
using System;
using UnityEngine;

//服务器时间  调用：this.gameObject.AddComponent<ServerTimeCtrl>().lblServerTime = this.lblServerTime;
//语言包中时间格式修改
public class ServerTimeCtrl : MonoBehaviour
{
    public UILabel lblServerTime;

    void Start()
    {
        SetUITime();
    }

    void Update()
    {
        SetUITime();
    }

    void OnApplicationPause()
    {
        SetUITime();
    }

    private void SetUITime()
    {
        DateTime dt = SystemDataCenter.GetServerDateTime();
        // HH gives 24-hour time, for example 13:05:09.
        lblServerTime.text = dt.ToString("HH:mm:ss");
    }
}
