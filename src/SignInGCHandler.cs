/// <summary>
/// Passes the sign-in show and sign-in result messages to SignInLogic, then rechecks the sign-in
/// red point so the badge matches the new data.
/// </summary>
public class SignInGCHandler
{
    public static void GC_Show_SignIn(GC_Show_SignIn_Msg msg)
    {
        SignInLogic.OnSignInDataReceived(msg);

        //小红点 签到
        RedPointManager.GetInstance().SignInCanSign();
    }

    public static void GC_SignIn(GC_SignIn_Msg msg)
    {
        SignInLogic.OnSingInDataUpdated(msg);

        //小红点 签到
        RedPointManager.GetInstance().SignInCanSign();
    }
}
