/*
 * Parses four gold tree messages and passes each to GoldtreeGCHandler when
 * MUtils.ShowGCMessageError returns false for its feedback. 11906, 11908 and 11910 are one above
 * the show, challenge and award request ids in GoldtreeCGMessage. 11911 has no matching request
 * there and is registered as a reader on its own.
 */
using UnityEngine;

public class GoldtreeGCMessage : GCMessage
{
    public GoldtreeGCMessage():base()
    {
    }

    protected override void CollectObservers()
    {
        Register(11906, GC_Show_GoldTree);
        Register(11908, GC_Challenge_GoldTree);
        Register(11910, GC_Award_GoldTree);
        Register(11911, GC_Update_TreeTreasureBowl);
    }

    public void GC_Show_GoldTree(MsgReader reader)
    {
        GC_Show_GoldTree_Msg msg = new GC_Show_GoldTree_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            GoldtreeGCHandler.GC_Show_GoldTree(msg);
        }
    }

    public void GC_Challenge_GoldTree(MsgReader reader)
    {
        GC_Challenge_GoldTree_Msg msg = new GC_Challenge_GoldTree_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            GoldtreeGCHandler.GC_Challenge_GoldTree(msg);
        }
    }

    public void GC_Award_GoldTree(MsgReader reader)
    {
        GC_Award_GoldTree_Msg msg = new GC_Award_GoldTree_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            GoldtreeGCHandler.GC_Award_GoldTree(msg);
        }
    }

    /// <summary>
    /// Reaches GoldtreeGCHandler through the same feedback check as the readers above it.
    /// </summary>
    public void GC_Update_TreeTreasureBowl(MsgReader reader)
    {
        GC_Update_TreeTreasureBowl_Msg msg = new GC_Update_TreeTreasureBowl_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            GoldtreeGCHandler.GC_Update_TreeTreasureBowl(msg);
        }
    }

}
