/// <summary>
/// 苹果支付订单: 收据到达后以 "订单号#金额#收据" 存本地并发往服务器校验
/// </summary>
public class AppStoreOrderBean
{
    public string orderId;
    public string amount;
    public string productId;
    public string chargeDataStr;

    public AppStoreOrderBean(string orderId, string amount, string productId)
    {
        this.orderId = orderId;
        this.amount = amount;
        this.productId = productId;
    }

    /// <summary>
    /// productId is not part of the text, and a null chargeDataStr concatenates as empty, e.g.
    /// "A1#6#" for order A1 with amount 6.
    /// </summary>
    public override string ToString()
    {
        return orderId + "#" + amount + "#" + chargeDataStr;
    }
}
