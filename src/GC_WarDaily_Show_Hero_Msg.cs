/*
 * Carries a reply of one int, a count-prefixed HeroXYInfo list and the optional byte trailer.
 * Write emits what Read consumes.
 */
using System.Collections.Generic;

/// <summary>
/// Reply WarDaily_Show_Hero: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WarDaily_Show_Hero_Msg
{
	public int feedback;
	public List<HeroXYInfo> HeroXYInfoList = new List<HeroXYInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_WarDaily_Show_Hero_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// size is read once in the initializer, and each HeroXYInfo then reads its own fields. The
		// list count and the records that follow must therefore agree.
		for (int i = 0, size = reader.readInt(); i < size; ++i)
		{
			HeroXYInfo info = new HeroXYInfo();
			info.Read(reader);
			HeroXYInfoList.Add(info);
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
		writer.writeInt(HeroXYInfoList.Count);
		foreach (HeroXYInfo info in HeroXYInfoList)
		{
			info.Write(writer);
		}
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
