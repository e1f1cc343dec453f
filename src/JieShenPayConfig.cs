/*
 * Holds the JieShenPay identifiers and the server script names used for charging, as mutable
 * static strings.
 */
using UnityEngine;

public static class JieShenPayConfig
{
    // AppID和ShopID 由捷神平台提供
    public static string appid = "JIESHEN_APP_ID";
    public static string shopid = "JIESHEN_SHOP_ID";
    public static string chargeMethod = "chargeJshy.py";
    
    public static string chargeWapMethod = "chargeWap.py";
}
