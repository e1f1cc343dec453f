/*
 * Turns incoming equipment messages into typed message objects and hands them to EquipGCHandler.
 * CollectObservers registers thirteen reader methods, each under its own numeric id. Every reader
 * runs the same three steps. It creates a new _Msg object and lets that object parse itself from
 * the MsgReader. It then calls the matching static EquipGCHandler method, but only when
 * MUtils.ShowGCMessageError returns false for msg.feedback. Nothing is kept between calls, because
 * each message gets its own fresh object.
 */
using UnityEngine;

public class EquipGCMessage : GCMessage
{
    public EquipGCMessage():base()
    {
    }

    /// <summary>
    /// The reader bound to an id decides which _Msg layout parses the incoming bytes. Pairing an id
    /// with the wrong method here would parse a message with the wrong field layout. The ids run
    /// from 11001 to 11024 with gaps.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(11001, GC_Dress_Equip);
        Register(11003, GC_Unsnatch_Equip);
        Register(11005, GC_QuickDress_Equip);
        Register(11007, GC_Streng_Equip);
        Register(11009, GC_QuickStreng_Equip);
        Register(11010, GC_Equip_SuccinctInfo);
        Register(11012, GC_Succinct_Equip);
        Register(11014, GC_SuccinctConfirm_Equip);
        Register(11016, GC_SuccinctPromotion_Equip);
        Register(11019, GC_EquipMaster_Active);
        Register(11020, GC_EquipMaster_UnActive);
        Register(11022, GC_Compose_Equip);
        Register(11024, GC_Sell_Equip);
    }

    /// <summary>
    /// ShowGCMessageError is consulted only after Read has run. A true result skips EquipGCHandler
    /// entirely, so the handler never sees a message whose feedback was rejected.
    /// </summary>
    public void GC_Dress_Equip(MsgReader reader)
    {
        GC_Dress_Equip_Msg msg = new GC_Dress_Equip_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_Dress_Equip(msg);
        }
    }

    public void GC_Unsnatch_Equip(MsgReader reader)
    {
        GC_Unsnatch_Equip_Msg msg = new GC_Unsnatch_Equip_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_Unsnatch_Equip(msg);
        }
    }

    public void GC_QuickDress_Equip(MsgReader reader)
    {
        GC_QuickDress_Equip_Msg msg = new GC_QuickDress_Equip_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_QuickDress_Equip(msg);
        }
    }

    public void GC_Streng_Equip(MsgReader reader)
    {
        GC_Streng_Equip_Msg msg = new GC_Streng_Equip_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_Streng_Equip(msg);
        }
    }

    public void GC_QuickStreng_Equip(MsgReader reader)
    {
        GC_QuickStreng_Equip_Msg msg = new GC_QuickStreng_Equip_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_QuickStreng_Equip(msg);
        }
    }

    /// <summary>
    /// Registered under 11010. Like every reader here it parses into a new object, so a message
    /// that fails the check leaves nothing behind for the next one.
    /// </summary>
    public void GC_Equip_SuccinctInfo(MsgReader reader)
    {
        GC_Equip_SuccinctInfo_Msg msg = new GC_Equip_SuccinctInfo_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_Equip_SuccinctInfo(msg);
        }
    }

    public void GC_Succinct_Equip(MsgReader reader)
    {
        GC_Succinct_Equip_Msg msg = new GC_Succinct_Equip_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_Succinct_Equip(msg);
        }
    }

    public void GC_SuccinctConfirm_Equip(MsgReader reader)
    {
        GC_SuccinctConfirm_Equip_Msg msg = new GC_SuccinctConfirm_Equip_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_SuccinctConfirm_Equip(msg);
        }
    }

    public void GC_SuccinctPromotion_Equip(MsgReader reader)
    {
        GC_SuccinctPromotion_Equip_Msg msg = new GC_SuccinctPromotion_Equip_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_SuccinctPromotion_Equip(msg);
        }
    }

    public void GC_EquipMaster_Active(MsgReader reader)
    {
        GC_EquipMaster_Active_Msg msg = new GC_EquipMaster_Active_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_EquipMaster_Active(msg);
        }
    }

    /// <summary>
    /// The activate and deactivate readers (11019 and 11020) are separate methods, so each
    /// EquipGCHandler method receives only its own message type.
    /// </summary>
    public void GC_EquipMaster_UnActive(MsgReader reader)
    {
        GC_EquipMaster_UnActive_Msg msg = new GC_EquipMaster_UnActive_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_EquipMaster_UnActive(msg);
        }
    }

    public void GC_Compose_Equip(MsgReader reader)
    {
        GC_Compose_Equip_Msg msg = new GC_Compose_Equip_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_Compose_Equip(msg);
        }
    }

    /// <summary>
    /// Last of the thirteen readers. A new equipment message needs a method of this same shape plus
    /// a Register line for its id.
    /// </summary>
    public void GC_Sell_Equip(MsgReader reader)
    {
        GC_Sell_Equip_Msg msg = new GC_Sell_Equip_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            EquipGCHandler.GC_Sell_Equip(msg);
        }
    }
}
