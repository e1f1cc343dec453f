/*
 * Decodes and encodes a chip data reply: a feedback int, an int count followed by that many
 * ChipInfo entries that serialize themselves, and an optional byte trailer. Read and Write handle
 * these in matching order.
 */
using System.Collections.Generic;
public class GC_Show_ChipData_Msg
{
	public int feedback;
	public List<ChipInfo> chipList = new List<ChipInfo>();
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_ChipData_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		// Entries are appended to chipList, and nothing clears it before the loop, so any earlier
		// contents remain.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ChipInfo chipInfo = new ChipInfo();
			chipInfo.Read(reader);
			this.chipList.Add(chipInfo);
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
		int count = this.chipList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			this.chipList[i].Write(writer);
		}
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
