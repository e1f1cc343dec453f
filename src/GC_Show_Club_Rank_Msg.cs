/*
 * Serializes the caller's club name and rank with a counted list of ClubRankInfoBean entries and
 * an optional byte trailer. Each entry reads and writes itself on the shared reader or writer. The
 * list's int count must therefore come first, so that Read knows how many entries to consume.
 */
using System.Collections.Generic;

public class GC_Show_Club_Rank_Msg
{

	public int feedback;
	public string myClubName;
	public int myClubRank;
	public List<ClubRankInfoBean> clubRankList = new List<ClubRankInfoBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Club_Rank_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		myClubName = reader.readUTF();
		myClubRank = reader.readInt();
		// The list count is an int; a non-positive count reads no entries and leaves clubRankList
		// as it was.
		int _clubRankListCount = reader.readInt();
		for (int clubRankListIndex = 0; clubRankListIndex < _clubRankListCount; clubRankListIndex++)
		{
			ClubRankInfoBean item = new ClubRankInfoBean();
			item.Read(reader);
			this.clubRankList.Add(item);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeUTF(myClubName);
		writer.writeInt(myClubRank);
		{
			int _clubRankListCount = clubRankList.Count;
			writer.writeInt(_clubRankListCount);
			for (int clubRankListIndex = 0; clubRankListIndex < _clubRankListCount; clubRankListIndex++)
			{
				clubRankList[clubRankListIndex].Write(writer);
			}
		}
		// Example: optionalSize 2 with a two-byte array writes 2 and then both bytes; any other
		// combination writes only a zero size.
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
