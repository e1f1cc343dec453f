/*
 * Turns each club request into bytes and sends it at once. Every sender reuses the one static
 * msgWriter field, replacing it with the writer obtained for its ID before any write, and passes
 * needWait (true unless the caller says otherwise) straight to SendPackage. No sender returns a
 * value or reads a reply. Every parameter except needWait goes out in the order it is declared,
 * and the two list senders put an int count before their longs.
 */
using System.Collections.Generic;

/// <summary>
/// Sends the Club requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class ClubCGMessage : CGMessage
{

	/// <summary>
	/// With no fields, the only bytes this method writes are the short 0 of an empty trailer.
	/// </summary>
	public static void CG_Show_Club_Rank(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Club_Rank);
		msgWriter.writeShort(0);
		// SendPackage runs after the trailer, so every byte of the request is in the writer before
		// it goes out.
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Club_Info(int id, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Club_Info);
		msgWriter.writeInt(id);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Get_Club_Id(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_Club_Id);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// offerID goes out before clubId. Both are ints and nothing checks them, so swapping the
	/// arguments at a call site swaps them on the wire.
	/// </summary>
	public static void CG_Contribution(int offerID, int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Contribution);
		msgWriter.writeInt(offerID);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Job_Award(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Job_Award);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Acknowledge(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Acknowledge);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Get_Contribute_State(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_Contribute_State);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Out_Club(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Out_Club);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Get_Club_Member_Info(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_Club_Member_Info);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Get_Apply_Info(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_Apply_Info);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// page and pageSize go out as shorts, while CG_Show_Week_Contribute_Rank sends its page as an
	/// int, so the widths differ between the paged requests.
	/// </summary>
	public static void CG_Get_Club_List(short page, short pageSize, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_Club_List);
		msgWriter.writeShort(page);
		msgWriter.writeShort(pageSize);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_GetChipData(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_GetChipData);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_ChipData(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_ChipData);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The UTF string is written before clubId here and in CG_Modify_Club_Notice, so the text comes
	/// first in both.
	/// </summary>
	public static void CG_Modify_Club_Affiche(string affiche, int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Modify_Club_Affiche);
		msgWriter.writeUTF(affiche);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Answer_Donate(long requestUid, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Answer_Donate);
		msgWriter.writeLong(requestUid);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Search_Club(string clumName, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Search_Club);
		msgWriter.writeUTF(clumName);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_ReFresh_Club_Name(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_ReFresh_Club_Name);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The name and flag are whatever the caller passes; ClubCreateUIPanel refuses an empty input
	/// before it calls this.
	/// </summary>
	public static void CG_Create_Club(string clubName, int clubFlag, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Create_Club);
		msgWriter.writeUTF(clubName);
		msgWriter.writeInt(clubFlag);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The four ints go out in declared order (limitCond, limitLv, clubId, then limitVip), so
	/// clubId sits third rather than at either end.
	/// </summary>
	public static void CG_Modify_Club_Apply(int limitCond, int limitLv, int clubId, int limitVip, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Modify_Club_Apply);
		msgWriter.writeInt(limitCond);
		msgWriter.writeInt(limitLv);
		msgWriter.writeInt(clubId);
		msgWriter.writeInt(limitVip);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Modify_Club_Notice(string notice, int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Modify_Club_Notice);
		msgWriter.writeUTF(notice);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// uidList must not be null, since its Count is read first. The list {5, 9} with clubId 3 goes
	/// out as int 2, long 5, long 9, int 3, then short 0. An empty list writes count 0 and no
	/// longs.
	/// </summary>
	public static void CG_Reject_Apply(List<long> uidList, int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Reject_Apply);
		msgWriter.writeInt(uidList.Count);
		for (int i_uidList = 0; i_uidList < uidList.Count; i_uidList++)
		{
			msgWriter.writeLong(uidList[i_uidList]);
		}
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Accept_Apply(long uid, int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Accept_Apply);
		msgWriter.writeLong(uid);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// uid is written before clubId here and in CG_Accept_Apply, the reverse of the vice-lead
	/// senders, where clubId leads.
	/// </summary>
	public static void CG_Evict_Club(long uid, int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Evict_Club);
		msgWriter.writeLong(uid);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>No CG message class: the fields of CG_Evict_Club, the member request before it.</summary>
	public static void CG_Abdicate_Club(long uid, int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Abdicate_Club);
		msgWriter.writeLong(uid);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>No CG message class: the fields of CG_Cancle_ViceLead, the request after it.</summary>
	public static void CG_Appoint_ViceLead(int clubId, long uid, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Appoint_ViceLead);
		msgWriter.writeInt(clubId);
		msgWriter.writeLong(uid);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// clubId comes before uid, the same layout as CG_Appoint_ViceLead; only the request ID tells
	/// the two apart.
	/// </summary>
	public static void CG_Cancle_ViceLead(int clubId, long uid, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Cancle_ViceLead);
		msgWriter.writeInt(clubId);
		msgWriter.writeLong(uid);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// This is the same count-then-longs list as CG_Reject_Apply but with no clubId after it, so
	/// three uids give int 3, three longs and short 0.
	/// </summary>
	public static void CG_Close_Acknowledge(List<long> uidList, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Close_Acknowledge);
		msgWriter.writeInt(uidList.Count);
		for (int i_uidList = 0; i_uidList < uidList.Count; i_uidList++)
		{
			msgWriter.writeLong(uidList[i_uidList]);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Enter_Club(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Enter_Club);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The club is passed as id here, as in CG_Show_Club_Info, rather than as clubId; it is still
	/// one int.
	/// </summary>
	public static void CG_Join_Club(int id, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Join_Club);
		msgWriter.writeInt(id);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_DonateData(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_DonateData);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Request_Donate(int chipId, string message, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Request_Donate);
		msgWriter.writeInt(chipId);
		msgWriter.writeUTF(message);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Get_Score_Reward(int scoreId, int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_Score_Reward);
		msgWriter.writeInt(scoreId);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Only a page number is sent; unlike CG_Get_Club_List, this request carries no page size.
	/// </summary>
	public static void CG_Show_Week_Contribute_Rank(int page, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Week_Contribute_Rank);
		msgWriter.writeInt(page);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
