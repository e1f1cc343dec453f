/*
 * P/Invoke bindings to the native ConnectQQGame library: connect with process parameters and a
 * helper library path, release the connection, and request a payment by order ID.
 */
using System.Text;
using System.Runtime.InteropServices;

public class QQGameConnectHelper
{
    [DllImport("ConnectQQGame", EntryPoint = "ConnectQQGame")]
    public static extern int ConnectQQGame(StringBuilder strProcPara, StringBuilder strLibPath);

    [DllImport("ConnectQQGame", EntryPoint = "ReleaseQQGame")]
    public static extern int ReleaseQQGame();

    [DllImport("ConnectQQGame", EntryPoint = "CallQQGamePay")]
    public static extern void CallQQGamePay(StringBuilder orderId);
};
