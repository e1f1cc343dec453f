/*
 * Encodes a feedback int, then a counted list of ClubGiftRewardBean records that each handle their
 * own fields on the shared reader or writer, then the optional byte trailer.
 */
using System.Collections.Generic;

public class GC_Show_GiftRewardInfo_Msg
{

	public int feedback;
	public List<ClubGiftRewardBean> clubGiftRewardList = new List<ClubGiftRewardBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_GiftRewardInfo_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A non-positive count reads no records; otherwise each record is read in turn and
		// appended after any existing ones.
		int _clubGiftRewardListCount = reader.readInt();
		for (int clubGiftRewardListIndex = 0; clubGiftRewardListIndex < _clubGiftRewardListCount; clubGiftRewardListIndex++)
		{
			ClubGiftRewardBean item = new ClubGiftRewardBean();
			item.Read(reader);
			this.clubGiftRewardList.Add(item);
		}
		// optionalSize is kept even when it is not positive, but only a positive value reads
		// bytes.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		{
			int _clubGiftRewardListCount = clubGiftRewardList.Count;
			writer.writeInt(_clubGiftRewardListCount);
			for (int clubGiftRewardListIndex = 0; clubGiftRewardListIndex < _clubGiftRewardListCount; clubGiftRewardListIndex++)
			{
				clubGiftRewardList[clubGiftRewardListIndex].Write(writer);
			}
		}
		// The trailer's size and bytes are emitted together only when they agree; otherwise a
		// single zero size stands in for the whole trailer.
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
