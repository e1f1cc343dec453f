/*
 * Carries one club's entry in a fixed field order that Read and Write share, so a change to one
 * must be mirrored in the other. The join limit is a nested ClubLimitJoinBean, read and written in
 * place between maxMemberNum and clubExp. A length-prefixed optional byte trailer ends the record.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubInfoBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubInfoBean
{
	public int rank;
	public int id;
	public int isApply;
	public string clubName = string.Empty;
	public int lv;
	public int memberNum;
	public int maxMemberNum;
	public ClubLimitJoinBean clubLimitJoinBean = new ClubLimitJoinBean();
	public long clubExp;
	public short optionalSize;
	public byte[] optionalData;

	public ClubInfoBean()
	{
	}

	public void Read(MsgReader reader)
	{
		rank = reader.readInt();
		id = reader.readInt();
		isApply = reader.readInt();
		clubName = reader.readUTF();
		lv = reader.readInt();
		memberNum = reader.readInt();
		maxMemberNum = reader.readInt();
		// Each Read makes a fresh ClubLimitJoinBean, so the earlier object is replaced rather than
		// updated in place.
		clubLimitJoinBean = new ClubLimitJoinBean();
		clubLimitJoinBean.Read(reader);
		clubExp = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(rank);
		writer.writeInt(id);
		writer.writeInt(isApply);
		writer.writeUTF(clubName);
		writer.writeInt(lv);
		writer.writeInt(memberNum);
		writer.writeInt(maxMemberNum);
		clubLimitJoinBean.Write(writer);
		writer.writeLong(clubExp);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
