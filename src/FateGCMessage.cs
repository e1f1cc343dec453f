/*
 * Registers one reader under id 11100. It parses a GC_Update_HeroFate_Info_Msg and passes it to
 * FateGCHandler only when MUtils.ShowGCMessageError returns false for its feedback.
 */
using UnityEngine;

public class FateGCMessage : GCMessage
{
    public FateGCMessage():base()
    {
    }

    protected override void CollectObservers()
    {
        Register(11100, GC_Update_HeroFate_Info);
    }

    public void GC_Update_HeroFate_Info(MsgReader reader)
    {
        GC_Update_HeroFate_Info_Msg msg = new GC_Update_HeroFate_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            FateGCHandler.GC_Update_HeroFate_Info(msg);
        }
    }
}
