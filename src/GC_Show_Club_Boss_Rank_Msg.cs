/*
 * Decodes and encodes a club boss ranking reply: feedback, the myClubName and clubFlag strings,
 * myClubRank, an int-counted list of ClubBossRankInfoBean entries, and the optional trailer. Each
 * bean handles its own fields, so this class only fixes the order and the list framing.
 */
using System.Collections.Generic;
public class GC_Show_Club_Boss_Rank_Msg
{
	public int feedback;
	public string myClubName;
	public string clubFlag;
	public int myClubRank;
	public List<ClubBossRankInfoBean> clubBossRankList = new List<ClubBossRankInfoBean>();
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_Club_Boss_Rank_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		// Both strings are read as UTF values with myClubName first, and Write keeps that order.
		this.myClubName = reader.readUTF();
		this.clubFlag = reader.readUTF();
		this.myClubRank = reader.readInt();
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubBossRankInfoBean clubBossRankInfoBean = new ClubBossRankInfoBean();
			clubBossRankInfoBean.Read(reader);
			this.clubBossRankList.Add(clubBossRankInfoBean);
		}
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeUTF(this.myClubName);
		writer.writeUTF(this.clubFlag);
		writer.writeInt(this.myClubRank);
		int count = this.clubBossRankList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			this.clubBossRankList[i].Write(writer);
		}
		// Negative or mismatched trailer sizes are written as length 0, which the reading side
		// takes as no trailer.
		if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
