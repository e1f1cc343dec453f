/*
 * Parses incoming flag and pet-list messages and forwards them to FlagGCHandler. CollectObservers
 * registers seven readers by id. Each reader creates a new _Msg object, lets it read itself, and
 * calls the matching FlagGCHandler method only when MUtils.ShowGCMessageError returns false for
 * the feedback. The pet list and the flag list each have separate Get and Update readers, so each
 * message type keeps its own handler.
 */
using UnityEngine;

public class FlagGCMessage : GCMessage
{
    public FlagGCMessage():base()
    {
    }

    protected override void CollectObservers()
    {
        // 11205, 11207 and 11214 are each one above the install, compose and compose-all request
        // ids that FlagCGMessage sends.
        Register(11205, GC_Install_Flag);
        Register(11207, GC_Compose_Flag);
        Register(11214, GC_Compose_All_Flag);
        Register(11208, GC_Get_PetList);
        Register(11212, GC_Update_PetList);
        Register(11210, GC_Get_FlagList);
        Register(11211, GC_Update_FlagList);
    }

    public void GC_Install_Flag(MsgReader reader)
    {
        GC_Install_Flag_Msg msg = new GC_Install_Flag_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            FlagGCHandler.GC_Install_Flag(msg);
        }
    }

    public void GC_Compose_Flag(MsgReader reader)
    {
        GC_Compose_Flag_Msg msg = new GC_Compose_Flag_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            FlagGCHandler.GC_Compose_Flag(msg);
        }
    }

    public void GC_Compose_All_Flag(MsgReader reader)
    {
        GC_Compose_All_Flag_Msg msg = new GC_Compose_All_Flag_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            FlagGCHandler.GC_Compose_All_Flag(msg);
        }
    }

    public void GC_Get_PetList(MsgReader reader)
    {
        GC_Get_PetList_Msg msg = new GC_Get_PetList_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            FlagGCHandler.GC_Get_PetList(msg);
        }
    }

    public void GC_Update_PetList(MsgReader reader)
    {
        GC_Update_PetList_Msg msg = new GC_Update_PetList_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            FlagGCHandler.GC_Update_PetList(msg);
        }
    }

    /// <summary>
    /// The flag-list readers use the adjacent ids 11210 and 11211, while the pet-list readers sit
    /// at 11208 and 11212.
    /// </summary>
    public void GC_Get_FlagList(MsgReader reader)
    {
        GC_Get_FlagList_Msg msg = new GC_Get_FlagList_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            FlagGCHandler.GC_Get_FlagList(msg);
        }
    }

    public void GC_Update_FlagList(MsgReader reader)
    {
        GC_Update_FlagList_Msg msg = new GC_Update_FlagList_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            FlagGCHandler.GC_Update_FlagList(msg);
        }
    }
}
