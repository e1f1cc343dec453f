/*
 * Provides a lazily created shared instance whose purchase and payment methods have empty bodies,
 * so calling them returns without doing anything.
 */
using UnityEngine;

public class JuheIosSdk {

    private static JuheIosSdk _instance;

    public JuheIosSdk()
    {}

    /// <summary>
    /// Creates the instance on the first call and returns the same one afterwards.
    /// </summary>
    public static JuheIosSdk GetInstance()
    {
        if (_instance == null)
        {
            _instance = new JuheIosSdk();
        }
        return _instance;
    }

    public void SDKBuyProduct(int amount, string paramBillNo, string paramBillTitle,
    string paramRoleId, int zoneID, string productID,int awardYuanBao, int monthCard) 
    {}

    public void SDKTempBuyProduct(int amount, string paramBillNo, string paramBillTitle,
    string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard) 
    {}

    public void RealPay(string needcheckmsg, string originStr) 
    {}
}
