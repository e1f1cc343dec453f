/*
 * Registers readers for 14301 and 14303, one above the two GoldmetallurgyCGMessage request ids.
 * Each reader parses its _Msg and calls GoldmetallurgyGCHandler only when
 * MUtils.ShowGCMessageError returns false for the feedback code.
 */
using UnityEngine;

public class GoldmetallurgyGCMessage : GCMessage
{
    public GoldmetallurgyGCMessage():base()
    {
    }

    protected override void CollectObservers()
    {
        Register(14301, GC_Show_Goldmetallurgy);
        Register(14303, GC_Receive_Goldmetallurgy);
    }

    public void GC_Show_Goldmetallurgy(MsgReader reader)
    {
        GC_Show_Goldmetallurgy_Msg msg = new GC_Show_Goldmetallurgy_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            GoldmetallurgyGCHandler.GC_Show_Goldmetallurgy(msg);
        }
    }

    public void GC_Receive_Goldmetallurgy(MsgReader reader)
    {
        GC_Receive_Goldmetallurgy_Msg msg = new GC_Receive_Goldmetallurgy_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            GoldmetallurgyGCHandler.GC_Receive_Goldmetallurgy(msg);
        }
    }
}
