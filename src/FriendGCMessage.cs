/*
 * Registers readers for 15001 and 15003, one above the two FriendCGMessage request ids. Each
 * reader parses its _Msg and calls FriendGCHandler only when MUtils.ShowGCMessageError returns
 * false for the feedback.
 */
using UnityEngine;

public class FriendGCMessage : GCMessage
{
    public FriendGCMessage():base()
    {
    }

    protected override void CollectObservers()
    {
        Register(15001, GC_Show_Draw_Data);
        Register(15003, GC_Do_Draw);
    }

    public void GC_Show_Draw_Data(MsgReader reader)
    {
        GC_Show_Draw_Data_Msg msg = new GC_Show_Draw_Data_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            FriendGCHandler.GC_Show_Draw_Data(msg);
        }
    }

    public void GC_Do_Draw(MsgReader reader)
    {
        GC_Do_Draw_Msg msg = new GC_Do_Draw_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            FriendGCHandler.GC_Do_Draw(msg);
        }
    }
}
