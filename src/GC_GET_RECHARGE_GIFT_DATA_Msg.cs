/*
 * Reads and writes a reply made of the feedback code, a UTF desc, a count-prefixed
 * RechargeGiftbean list, then afterDay, a long lastTime and day, ending with a short-prefixed byte
 * trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply GET_RECHARGE_GIFT_DATA: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_GET_RECHARGE_GIFT_DATA_Msg
{
	public int feedback;
	/// <summary>
	/// Starts as an empty string rather than null, so an instance that was never read still has a
	/// string for writeUTF.
	/// </summary>
	public string desc = string.Empty;
	public List<RechargeGiftbean> beanList = new List<RechargeGiftbean>();
	public int afterDay;
	public long lastTime;
	public int day;
	public short optionalSize;
	public byte[] optionalData;

	public GC_GET_RECHARGE_GIFT_DATA_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		desc = reader.readUTF();
		int beanList_length = reader.readInt();
		for (int i_beanList = 0; i_beanList < beanList_length; i_beanList++)
		{
			RechargeGiftbean v_beanList;
			v_beanList = new RechargeGiftbean();
			v_beanList.Read(reader);
			beanList.Add(v_beanList);
		}
		// These three values sit after the list, so they are reached only once every bean has
		// consumed its own fields.
		afterDay = reader.readInt();
		lastTime = reader.readLong();
		day = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeUTF(desc);
		writer.writeInt(beanList.Count);
		for (int i_beanList = 0; i_beanList < beanList.Count; i_beanList++)
		{
			beanList[i_beanList].Write(writer);
		}
		writer.writeInt(afterDay);
		writer.writeLong(lastTime);
		writer.writeInt(day);
		// The trailer is written as size plus bytes only when the two agree; otherwise a single 0
		// is written.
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
