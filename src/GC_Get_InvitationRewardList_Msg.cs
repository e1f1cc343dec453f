/*
 * Decodes and encodes a reply of a feedback int and a count-prefixed list of ints, followed by the
 * optional trailer; Write emits fields in the order Read consumes them.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_InvitationRewardList: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_InvitationRewardList_Msg
{
	public int feedback;
	public List<int> rewardidlist = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_InvitationRewardList_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int rewardidlist_length = reader.readInt();
		for (int i_rewardidlist = 0; i_rewardidlist < rewardidlist_length; i_rewardidlist++)
		{
			int v_rewardidlist = default(int);
			v_rewardidlist = reader.readInt();
			// Read appends to rewardidlist without clearing it, so reading twice into one instance
			// keeps both batches.
			rewardidlist.Add(v_rewardidlist);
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
		writer.writeInt(rewardidlist.Count);
		for (int i_rewardidlist = 0; i_rewardidlist < rewardidlist.Count; i_rewardidlist++)
		{
			writer.writeInt(rewardidlist[i_rewardidlist]);
		}
		// Any mismatch sends a zero size and no bytes, so the receiver never sees a size that
		// disagrees with the bytes after it.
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
