/*
 * Moves an activity id, a start and an end long, and a counted list of ExchangeActivityItemBean
 * records, finishing with the optional byte trailer. The list sits between the times and the
 * trailer. Its int count must therefore be exact, or the trailer size is read at the wrong
 * position.
 */
using System.Collections.Generic;

public class GC_Show_ExchangeDetail_Msg
{

	public int feedback;
	public int activityId;
	public long startTime;
	public long endTime;
	/// <summary>
	/// Starts empty; Read adds to it rather than replacing it.
	/// </summary>
	public List<ExchangeActivityItemBean> exchangeActivityItemList = new List<ExchangeActivityItemBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_ExchangeDetail_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		endTime = reader.readLong();
		int _exchangeActivityItemListCount = reader.readInt();
		for (int exchangeActivityItemListIndex = 0; exchangeActivityItemListIndex < _exchangeActivityItemListCount; exchangeActivityItemListIndex++)
		{
			ExchangeActivityItemBean item = new ExchangeActivityItemBean();
			item.Read(reader);
			this.exchangeActivityItemList.Add(item);
		}
		// Only a positive trailer size makes Read consume bytes; otherwise optionalData stays as
		// it was.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(activityId);
		writer.writeLong(startTime);
		writer.writeLong(endTime);
		{
			int _exchangeActivityItemListCount = exchangeActivityItemList.Count;
			writer.writeInt(_exchangeActivityItemListCount);
			for (int exchangeActivityItemListIndex = 0; exchangeActivityItemListIndex < _exchangeActivityItemListCount; exchangeActivityItemListIndex++)
			{
				exchangeActivityItemList[exchangeActivityItemListIndex].Write(writer);
			}
		}
		// A zero size is written unless optionalData is non-null and its length equals
		// optionalSize.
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
