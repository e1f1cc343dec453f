/*
 * Builds outgoing requests and routes incoming replies for club fights, contests, a diamond
 * feature, Elisitcopy, mail and equipment. Each CGMessage subclass has static senders that get a
 * writer for a numeric opcode, write the arguments in a fixed order, add a trailing short 0, and
 * send with the needWait flag. Each GCMessage subclass maps reply opcodes to instance methods in
 * CollectObservers. Those methods read the matching _Msg object, check its feedback with
 * MUtils.ShowGCMessageError, and only then pass it to the static handler for that area. Most
 * replies use the request opcode plus one, but several do not, so the registration tables decide
 * the routing.
 */
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// Club fight requests use the even opcodes 13900 through 13916, and each reply registered in
/// ClubfightGCMessage is one higher. For example, CG_Club_Fight_Member_Info sends on 13902 and is
/// answered through 13903.
/// </summary>
public class ClubfightCGMessage : CGMessage {

    /// <summary>
    /// The payload is one int groupId and then the trailing short. The server's reader for 13900
    /// expects this layout, so a change here must be matched on the server.
    /// </summary>
    public static void CG_Show_Club_Fight_Info(int groupId,bool needWait = true ) {
        // msgWriter is a shared field that every sender in these classes reassigns. The writes and
        // SendPackage that follow act on the writer obtained on this line, so the whole
        // encode-and-send sequence has to finish inside this call.
        msgWriter = ObtainWriter(13900);
        msgWriter.writeInt(groupId);
        // Every request in this file ends with writeShort(0) after its own fields. A new field
        // must be written before this line, or it will land after the trailing short.
        msgWriter.writeShort(0);
        // needWait is passed to SendPackage unchanged. A caller passing false sends the same
        // bytes, and only the send call's mode differs.
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Club_Fight_Member_Info(int groupId,int clubId,bool needWait = true ) {
        msgWriter = ObtainWriter(13902);
        msgWriter.writeInt(groupId);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Fields go out in the order groupId, clubId, then the long uid. Callers must pass the two
    /// ints in the right order, because swapping them still compiles and sends the values in the
    /// wrong slots.
    /// </summary>
    public static void CG_Club_Fight_City_Info(int groupId,int clubId,long uid,bool needWait = true ) {
        msgWriter = ObtainWriter(13904);
        msgWriter.writeInt(groupId);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(uid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The parameter is spelled clunId, and it is the only field written before the trailing short.
    /// </summary>
    public static void CG_Club_Fight_Info(int clunId,bool needWait = true ) {
        msgWriter = ObtainWriter(13906);
        msgWriter.writeInt(clunId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Club_Fight_Member_Detail_Info(int groupId,int clubId,bool needWait = true ) {
        msgWriter = ObtainWriter(13908);
        msgWriter.writeInt(groupId);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Takes no arguments, so the package holds only the trailing short 0.
    /// </summary>
    public static void CG_Club_Fight_Match_Info(bool needWait = true ) {
        msgWriter = ObtainWriter(13910);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// isContinue travels as an int, not a bool. Nothing here limits it to 0 or 1; whatever the
    /// caller passes is written as is.
    /// </summary>
    public static void CG_Club_Fight_battle(long uuid,int isContinue,bool needWait = true ) {
        msgWriter = ObtainWriter(13912);
        msgWriter.writeLong(uuid);
        msgWriter.writeInt(isContinue);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Like CG_Club_Fight_Match_Info, this request has no payload beyond the trailing short.
    /// </summary>
    public static void CG_Club_Fight_Embattle_Hero(bool needWait = true ) {
        msgWriter = ObtainWriter(13914);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Club_Fight_Member_Star_Info(int clubId,bool needWait = true ) {
        msgWriter = ObtainWriter(13916);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


}

public class ClubfightGCMessage : GCMessage {
     /// <summary>
     /// Binds each reply opcode to the method that decodes it. A reply whose opcode is not listed
     /// here is never routed to this class.
     /// </summary>
     protected override void CollectObservers () {
        Register (13901, GC_Show_Club_Fight_Info);

        Register (13903, GC_Club_Fight_Member_Info);

        Register (13905, GC_Club_Fight_City_Info);

        Register (13907, GC_Club_Fight_Info);

        Register (13909, GC_Club_Fight_Member_Detail_Info);

        Register (13911, GC_Club_Fight_Match_Info);

        Register (13913, GC_Club_Fight_battle);

        Register (13915, GC_Club_Fight_Embattle_Hero);

        Register (13917, GC_Club_Fight_Member_Star_Info);

     }


    /// <summary>
    /// Every reply method below follows the same steps. It creates a fresh message, lets msg.Read
    /// consume its fields from reader, and stops early when ShowGCMessageError returns true. So
    /// ClubfightGCHandler only receives messages that passed that check.
    /// </summary>
    public void GC_Show_Club_Fight_Info(MsgReader reader) {
        GC_Show_Club_Fight_Info_Msg msg = new GC_Show_Club_Fight_Info_Msg();
        // Read runs before feedback is inspected, so a reply whose feedback is rejected has still
        // been read in full before it is dropped.
        msg.Read (reader);
        // A true result ends the method here. The handler is not called, and no retry or further
        // reading takes place.
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ClubfightGCHandler.GC_Show_Club_Fight_Info(msg);
    }

    public void GC_Club_Fight_Member_Info(MsgReader reader) {
        GC_Club_Fight_Member_Info_Msg msg = new GC_Club_Fight_Member_Info_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ClubfightGCHandler.GC_Club_Fight_Member_Info(msg);
    }

    public void GC_Club_Fight_City_Info(MsgReader reader) {
        GC_Club_Fight_City_Info_Msg msg = new GC_Club_Fight_City_Info_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ClubfightGCHandler.GC_Club_Fight_City_Info(msg);
    }

    public void GC_Club_Fight_Info(MsgReader reader) {
        GC_Club_Fight_Info_Msg msg = new GC_Club_Fight_Info_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ClubfightGCHandler.GC_Club_Fight_Info(msg);
    }

    public void GC_Club_Fight_Member_Detail_Info(MsgReader reader) {
        GC_Club_Fight_Member_Detail_Info_Msg msg = new GC_Club_Fight_Member_Detail_Info_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ClubfightGCHandler.GC_Club_Fight_Member_Detail_Info(msg);
    }

    public void GC_Club_Fight_Match_Info(MsgReader reader) {
        GC_Club_Fight_Match_Info_Msg msg = new GC_Club_Fight_Match_Info_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ClubfightGCHandler.GC_Club_Fight_Match_Info(msg);
    }

    /// <summary>
    /// The reply on 13913 pairs with CG_Club_Fight_battle on 13912. The handler receives the
    /// decoded message only when its feedback passes the check.
    /// </summary>
    public void GC_Club_Fight_battle(MsgReader reader) {
        GC_Club_Fight_battle_Msg msg = new GC_Club_Fight_battle_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ClubfightGCHandler.GC_Club_Fight_battle(msg);
    }

    public void GC_Club_Fight_Embattle_Hero(MsgReader reader) {
        GC_Club_Fight_Embattle_Hero_Msg msg = new GC_Club_Fight_Embattle_Hero_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ClubfightGCHandler.GC_Club_Fight_Embattle_Hero(msg);
    }

    public void GC_Club_Fight_Member_Star_Info(MsgReader reader) {
        GC_Club_Fight_Member_Star_Info_Msg msg = new GC_Club_Fight_Member_Star_Info_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ClubfightGCHandler.GC_Club_Fight_Member_Star_Info(msg);
    }

}

/// <summary>
/// Contest request opcodes are not contiguous: 14100, 14103, 14107, 14109, 14110, 14112, 14116,
/// 14118, 14121, 14123, 14125 and 14127. Their replies do not all sit at the request plus one.
/// </summary>
public class ContestCGMessage : CGMessage {

    public static void CG_Get_MainContestInfo(bool needWait = true ) {
        msgWriter = ObtainWriter(14100);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// teamNum is the only argument, written as an int ahead of the trailing short.
    /// </summary>
    public static void CG_ContestSignup(int teamNum,bool needWait = true ) {
        msgWriter = ObtainWriter(14107);
        msgWriter.writeInt(teamNum);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The betting request goes out on 14109, but ContestGCMessage registers its reply at 14120,
    /// not 14110. 14110 is the opcode CG_Get_SignupRoleList sends on.
    /// </summary>
    public static void CG_Contest_Betting(long uid,int bettingtype,bool needWait = true ) {
        msgWriter = ObtainWriter(14109);
        msgWriter.writeLong(uid);
        msgWriter.writeInt(bettingtype);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_SignupRoleList(bool needWait = true ) {
        msgWriter = ObtainWriter(14110);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_SelfScheduleInfo(bool needWait = true ) {
        msgWriter = ObtainWriter(14112);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_LastContest(bool needWait = true ) {
        msgWriter = ObtainWriter(14116);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_SelfContest(bool needWait = true ) {
        msgWriter = ObtainWriter(14118);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_ContestStatus(bool needWait = true ) {
        msgWriter = ObtainWriter(14121);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// stage is written before round, both as ints, so calls must keep that argument order.
    /// </summary>
    public static void CG_Get_ContestReward(int stage,int round,bool needWait = true ) {
        msgWriter = ObtainWriter(14123);
        msgWriter.writeInt(stage);
        msgWriter.writeInt(round);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// This request's opcode, 14103, is lower than the signup opcode 14107, and its reply is
    /// registered at 14104.
    /// </summary>
    public static void CG_Get_ContestOpen(bool needWait = true ) {
        msgWriter = ObtainWriter(14103);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Sends no buff choice. The package holds only the trailing short.
    /// </summary>
    public static void CG_Select_Buff(bool needWait = true ) {
        msgWriter = ObtainWriter(14125);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Carries one long id ahead of the trailing short.
    /// </summary>
    public static void CG_Click_Wonderful(long clickWonderfulId,bool needWait = true ) {
        msgWriter = ObtainWriter(14127);
        msgWriter.writeLong(clickWonderfulId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


}

public class ContestGCMessage : GCMessage {
     protected override void CollectObservers () {
        // 14102 answers CG_Get_MainContestInfo on 14100, so this reply is two above its request.
        // 14101 belongs to GC_Get_HistroyHigh.
        Register (14102, GC_Get_MainContestInfo);

        // GC_Get_HistroyHigh on 14101, GC_Get_Eliminate on 14105 and GC_TopOne_Info on 14129 have
        // no paired sender in ContestCGMessage. They are decoded whenever a message with those
        // opcodes arrives.
        Register (14101, GC_Get_HistroyHigh);

        Register (14105, GC_Get_Eliminate);

        Register (14108, GC_ContestSignup);

        // 14120 is the reply paired with the CG_Contest_Betting request on 14109.
        Register (14120, GC_Contest_Betting);

        Register (14111, GC_Get_SignupRoleList);

        Register (14113, GC_Get_SelfScheduleInfo);

        Register (14117, GC_Get_LastContest);

        Register (14119, GC_Get_SelfContest);

        Register (14122, GC_Get_ContestStatus);

        Register (14124, GC_Get_ContestReward);

        Register (14104, GC_Get_ContestOpen);

        Register (14126, GC_Select_Buff);

        Register (14128, GC_Click_Wonderful);

        Register (14129, GC_TopOne_Info);

     }


    public void GC_Get_MainContestInfo(MsgReader reader) {
        GC_Get_MainContestInfo_Msg msg = new GC_Get_MainContestInfo_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Get_MainContestInfo(msg);
    }

    /// <summary>
    /// The spelling HistroyHigh is shared by this method, its message type and the ContestGCHandler
    /// method. Renaming one means renaming all three.
    /// </summary>
    public void GC_Get_HistroyHigh(MsgReader reader) {
        GC_Get_HistroyHigh_Msg msg = new GC_Get_HistroyHigh_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Get_HistroyHigh(msg);
    }

    public void GC_Get_Eliminate(MsgReader reader) {
        GC_Get_Eliminate_Msg msg = new GC_Get_Eliminate_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Get_Eliminate(msg);
    }

    public void GC_ContestSignup(MsgReader reader) {
        GC_ContestSignup_Msg msg = new GC_ContestSignup_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_ContestSignup(msg);
    }

    public void GC_Contest_Betting(MsgReader reader) {
        GC_Contest_Betting_Msg msg = new GC_Contest_Betting_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Contest_Betting(msg);
    }

    public void GC_Get_SignupRoleList(MsgReader reader) {
        GC_Get_SignupRoleList_Msg msg = new GC_Get_SignupRoleList_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Get_SignupRoleList(msg);
    }

    public void GC_Get_SelfScheduleInfo(MsgReader reader) {
        GC_Get_SelfScheduleInfo_Msg msg = new GC_Get_SelfScheduleInfo_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Get_SelfScheduleInfo(msg);
    }

    public void GC_Get_LastContest(MsgReader reader) {
        GC_Get_LastContest_Msg msg = new GC_Get_LastContest_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Get_LastContest(msg);
    }

    public void GC_Get_SelfContest(MsgReader reader) {
        GC_Get_SelfContest_Msg msg = new GC_Get_SelfContest_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Get_SelfContest(msg);
    }

    public void GC_Get_ContestStatus(MsgReader reader) {
        GC_Get_ContestStatus_Msg msg = new GC_Get_ContestStatus_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Get_ContestStatus(msg);
    }

    public void GC_Get_ContestReward(MsgReader reader) {
        GC_Get_ContestReward_Msg msg = new GC_Get_ContestReward_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Get_ContestReward(msg);
    }

    public void GC_Get_ContestOpen(MsgReader reader) {
        GC_Get_ContestOpen_Msg msg = new GC_Get_ContestOpen_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Get_ContestOpen(msg);
    }

    public void GC_Select_Buff(MsgReader reader) {
        GC_Select_Buff_Msg msg = new GC_Select_Buff_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Select_Buff(msg);
    }

    public void GC_Click_Wonderful(MsgReader reader) {
        GC_Click_Wonderful_Msg msg = new GC_Click_Wonderful_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_Click_Wonderful(msg);
    }

    /// <summary>
    /// GC_TopOne_Info is the last opcode in the contest table, 14129. Like the other contest
    /// replies, it reaches ContestGCHandler only after the feedback check passes.
    /// </summary>
    public void GC_TopOne_Info(MsgReader reader) {
        GC_TopOne_Info_Msg msg = new GC_TopOne_Info_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ContestGCHandler.GC_TopOne_Info(msg);
    }

}

/// <summary>
/// The diamond requests use opcodes 20400 and 20402 and send no arguments, only the trailing short.
/// </summary>
public class DiamondclonCGMessage : CGMessage {

    /// <summary>
    /// The betting request carries no amount or option from the client.
    /// </summary>
    public static void CG_DiamondClon_Betting(bool needWait = true ) {
        msgWriter = ObtainWriter(20400);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_DiamondClon_Broad(bool needWait = true ) {
        msgWriter = ObtainWriter(20402);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


}

public class DiamondclonGCMessage : GCMessage {
     /// <summary>
     /// Three replies are registered against two senders. 20404, GC_Get_DiamondClonInfo, has no
     /// sender in DiamondclonCGMessage.
     /// </summary>
     protected override void CollectObservers () {
        Register (20401, GC_DiamondClon_Betting);

        Register (20403, GC_DiamondClon_Broad);

        Register (20404, GC_Get_DiamondClonInfo);

     }


    public void GC_DiamondClon_Betting(MsgReader reader) {
        GC_DiamondClon_Betting_Msg msg = new GC_DiamondClon_Betting_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        DiamondclonGCHandler.GC_DiamondClon_Betting(msg);
    }

    public void GC_DiamondClon_Broad(MsgReader reader) {
        GC_DiamondClon_Broad_Msg msg = new GC_DiamondClon_Broad_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        DiamondclonGCHandler.GC_DiamondClon_Broad(msg);
    }

    public void GC_Get_DiamondClonInfo(MsgReader reader) {
        GC_Get_DiamondClonInfo_Msg msg = new GC_Get_DiamondClonInfo_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        DiamondclonGCHandler.GC_Get_DiamondClonInfo(msg);
    }

}

/// <summary>
/// Elisitcopy requests use opcodes 14400, 14402, 14407, 14410 and 14414. Four replies are one above
/// their request; the exception is noted at 14406.
/// </summary>
public class ElisitcopyCGMessage : CGMessage {

    public static void CG_Elisitcopy_Info(bool needWait = true ) {
        msgWriter = ObtainWriter(14400);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// boxIndex is written as an int with no range check, so any value the caller passes is sent.
    /// </summary>
    public static void CG_Elisitcopy_open(int boxIndex,bool needWait = true ) {
        msgWriter = ObtainWriter(14402);
        msgWriter.writeInt(boxIndex);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// This request goes out on 14407, but ElisitcopyGCMessage registers its reply at 14406, one
    /// below it.
    /// </summary>
    public static void CG_Elisitcopy_openBox(bool needWait = true ) {
        msgWriter = ObtainWriter(14407);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// boxIndex is written first and hp second, both as ints. Swapping the arguments at a call site
    /// would still compile.
    /// </summary>
    public static void CG_Elisitcopy_finish(int boxIndex,int hp,bool needWait = true ) {
        msgWriter = ObtainWriter(14410);
        msgWriter.writeInt(boxIndex);
        msgWriter.writeInt(hp);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Elisitcopy_nextIn(bool needWait = true ) {
        msgWriter = ObtainWriter(14414);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


}

public class ElisitcopyGCMessage : GCMessage {
     protected override void CollectObservers () {
        Register (14401, GC_Elisitcopy_Info);

        Register (14403, GC_Elisitcopy_open);

        // 14406 is the reply for the CG_Elisitcopy_openBox request on 14407. Unlike the other
        // Elisitcopy pairs, the reply opcode is lower than the request's.
        Register (14406, GC_Elisitcopy_openBox);

        Register (14411, GC_Elisitcopy_finish);

        Register (14415, GC_Elisitcopy_nextIn);

     }


    public void GC_Elisitcopy_Info(MsgReader reader) {
        GC_Elisitcopy_Info_Msg msg = new GC_Elisitcopy_Info_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ElisitcopyGCHandler.GC_Elisitcopy_Info(msg);
    }

    public void GC_Elisitcopy_open(MsgReader reader) {
        GC_Elisitcopy_open_Msg msg = new GC_Elisitcopy_open_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ElisitcopyGCHandler.GC_Elisitcopy_open(msg);
    }

    public void GC_Elisitcopy_openBox(MsgReader reader) {
        GC_Elisitcopy_openBox_Msg msg = new GC_Elisitcopy_openBox_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ElisitcopyGCHandler.GC_Elisitcopy_openBox(msg);
    }

    public void GC_Elisitcopy_finish(MsgReader reader) {
        GC_Elisitcopy_finish_Msg msg = new GC_Elisitcopy_finish_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ElisitcopyGCHandler.GC_Elisitcopy_finish(msg);
    }

    public void GC_Elisitcopy_nextIn(MsgReader reader) {
        GC_Elisitcopy_nextIn_Msg msg = new GC_Elisitcopy_nextIn_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        ElisitcopyGCHandler.GC_Elisitcopy_nextIn(msg);
    }

}

/// <summary>
/// Mail requests use opcodes 10900 through 10909. Reading one mail and taking one mail's attachment
/// both send the mail's long key.
/// </summary>
public class EmailCGMessage : CGMessage {

    public static void CG_Get_EmailList(bool needWait = true ) {
        msgWriter = ObtainWriter(10900);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// key is written as a long, the same type CG_Receive_Annex uses for its key.
    /// </summary>
    public static void CG_Read_Email(long key,bool needWait = true ) {
        msgWriter = ObtainWriter(10903);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Receive_Annex(long key,bool needWait = true ) {
        msgWriter = ObtainWriter(10905);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The delete request carries no key, so it names no particular mail.
    /// </summary>
    public static void CG_Delete_Email(bool needWait = true ) {
        msgWriter = ObtainWriter(10907);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Like the list request, this one carries only the trailing short.
    /// </summary>
    public static void CG_Receive_All_Annex(bool needWait = true ) {
        msgWriter = ObtainWriter(10909);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


}

public class EmailGCMessage : GCMessage {
     protected override void CollectObservers () {
        // 10901 answers CG_Get_EmailList on 10900.
        Register (10901, GC_Get_Email_List);

        // 10902, GC_UpDate_Email_List, has no sender in EmailCGMessage. It is decoded whenever a
        // message with that opcode arrives.
        Register (10902, GC_UpDate_Email_List);

        Register (10904, GC_Read_Email);

        Register (10906, GC_Receive_Annex);

        Register (10908, GC_Delete_Email);

        Register (10910, GC_Receive_All_Annex);

     }


    public void GC_Get_Email_List(MsgReader reader) {
        GC_Get_Email_List_Msg msg = new GC_Get_Email_List_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        EmailGCHandler.GC_Get_Email_List(msg);
    }

    public void GC_UpDate_Email_List(MsgReader reader) {
        GC_UpDate_Email_List_Msg msg = new GC_UpDate_Email_List_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        EmailGCHandler.GC_UpDate_Email_List(msg);
    }

    public void GC_Read_Email(MsgReader reader) {
        GC_Read_Email_Msg msg = new GC_Read_Email_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        EmailGCHandler.GC_Read_Email(msg);
    }

    public void GC_Receive_Annex(MsgReader reader) {
        GC_Receive_Annex_Msg msg = new GC_Receive_Annex_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        EmailGCHandler.GC_Receive_Annex(msg);
    }

    public void GC_Delete_Email(MsgReader reader) {
        GC_Delete_Email_Msg msg = new GC_Delete_Email_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        EmailGCHandler.GC_Delete_Email(msg);
    }

    public void GC_Receive_All_Annex(MsgReader reader) {
        GC_Receive_All_Annex_Msg msg = new GC_Receive_All_Annex_Msg();
        msg.Read (reader);
        if (MUtils.ShowGCMessageError (msg.feedback))
            return;

        EmailGCHandler.GC_Receive_All_Annex(msg);
    }

}

/// <summary>
/// Equipment requests use opcodes from 11000 to 11023 with gaps. Most identify an equipment item by
/// a long equipKey; compose and sell use an int equipId with a count instead.
/// </summary>
public class EquipCGMessage : CGMessage {

    /// <summary>
    /// heroKey and equipKey are both long, so swapping them at a call site compiles and sends each
    /// value in the other's slot.
    /// </summary>
    public static void CG_Dress_Equip(long heroKey,long equipKey,bool needWait = true ) {
        msgWriter = ObtainWriter(11000);
        msgWriter.writeLong(heroKey);
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The list is encoded as an int count followed by one long per element. For example, [5, 9]
    /// writes heroKey, the int 2, then the longs 5 and 9, and then the short 0. An empty list
    /// writes count 0 and no longs. A null list throws at equipKey.Count after heroKey is already
    /// written, so SendPackage is never reached.
    /// </summary>
    public static void CG_Unsnatch_Equip(long heroKey,List<long> equipKey,bool needWait = true ) {
        msgWriter = ObtainWriter(11002);
        msgWriter.writeLong(heroKey);
        // The count is read once and reused as both the written length and the loop bound. That
        // keeps the number of longs sent equal to the count the server reads.
        int equipKeyCount = equipKey.Count;
        msgWriter.writeInt(equipKeyCount);
        for(int i0=0;i0<equipKeyCount;i0++)
        {
        msgWriter.writeLong(equipKey[i0]);
        }

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_QuickDress_Equip(long heroKey,bool needWait = true ) {
        msgWriter = ObtainWriter(11004);
        msgWriter.writeLong(heroKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Streng_Equip(long equipKey,bool needWait = true ) {
        msgWriter = ObtainWriter(11006);
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_QuickStreng_Equip(long equipKey,bool needWait = true ) {
        msgWriter = ObtainWriter(11008);
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// type and times follow equipKey as two ints. times is not checked here, so zero or a negative
    /// value is sent as given.
    /// </summary>
    public static void CG_Succinct_Equip(long equipKey,int type,int times,bool needWait = true ) {
        msgWriter = ObtainWriter(11011);
        msgWriter.writeLong(equipKey);
        msgWriter.writeInt(type);
        msgWriter.writeInt(times);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Sends only the equipKey whose earlier CG_Succinct_Equip result is being confirmed; no type
    /// or times value goes with it.
    /// </summary>
    public static void CG_SuccinctConfirm_Equip(long equipKey,bool needWait = true ) {
        msgWriter = ObtainWriter(11013);
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_SuccinctPromotion_Equip(long equipKey,bool needWait = true ) {
        msgWriter = ObtainWriter(11015);
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Compose and sell share the layout int equipId then int count, and differ only in opcode:
    /// 11021 for compose, 11023 for sell.
    /// </summary>
    public static void CG_Compose_Equip(int equipId,int count,bool needWait = true ) {
        msgWriter = ObtainWriter(11021);
        msgWriter.writeInt(equipId);
        msgWriter.writeInt(count);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// count is not checked here, so zero or a negative count is sent to the server as given.
    /// </summary>
    public static void CG_Sell_Equip(int equipId,int count,bool needWait = true ) {
        msgWriter = ObtainWriter(11023);
        msgWriter.writeInt(equipId);
        msgWriter.writeInt(count);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


}
