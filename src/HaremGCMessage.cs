/*
 * Registers readers for 21201, 21203 and 21205, one above the three HaremCGMessage request ids.
 * Each reader parses its _Msg and forwards it to HaremGCHandler only when
 * MUtils.ShowGCMessageError returns false for the feedback.
 */
using UnityEngine;

public class HaremGCMessage : GCMessage
{
    public HaremGCMessage():base()
    {
    }

    protected override void CollectObservers()
    {
        Register(21201, GC_Show_Harem_Info);
        Register(21203, GC_Harem_Interact);
        Register(21205, GC_Harem_Award);
    }

    public void GC_Show_Harem_Info(MsgReader reader)
    {
        GC_Show_Harem_Info_Msg msg = new GC_Show_Harem_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            HaremGCHandler.GC_Show_Harem_Info(msg);
        }
    }

    public void GC_Harem_Interact(MsgReader reader)
    {
        GC_Harem_Interact_Msg msg = new GC_Harem_Interact_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            HaremGCHandler.GC_Harem_Interact(msg);
        }
    }

    /// <summary>
    /// A fresh GC_Harem_Award_Msg per call means no award data carries over between messages.
    /// </summary>
    public void GC_Harem_Award(MsgReader reader)
    {
        GC_Harem_Award_Msg msg = new GC_Harem_Award_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            HaremGCHandler.GC_Harem_Award(msg);
        }
    }
}
