using System;

public class FaceBookConstants
{
    // Plugin Callback Type
    public const string CALLBACKTYPE_Login = "FacebookLogin";
}
