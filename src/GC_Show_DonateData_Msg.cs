/*
 * Moves four int fields, then four counted lists, then the optional byte trailer. Two lists hold
 * primitives (long ids and strings) and two hold nested DonateInfo and DonateRequestInfo records.
 * Read consumes the lists in the order uid, name, info, request, and Write emits them in that same
 * order; swapping any two would shift every later field. Nested records read and write themselves
 * through the shared reader or writer.
 */
using System.Collections.Generic;

public class GC_Show_DonateData_Msg
{

	public int feedback;
	public int requestNum;
	public int donateNum;
	public int lastTime;
	/// <summary>
	/// uidList and nameList are sent as separate lists with their own counts; nothing here requires
	/// them to be the same length or pairs their entries.
	/// </summary>
	public List<long> uidList = new List<long>();
	public List<string> nameList = new List<string>();
	public List<DonateInfo> infoList = new List<DonateInfo>();
	public List<DonateRequestInfo> requestList = new List<DonateRequestInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_DonateData_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		requestNum = reader.readInt();
		donateNum = reader.readInt();
		lastTime = reader.readInt();
		int _uidListCount = reader.readInt();
		for (int uidListIndex = 0; uidListIndex < _uidListCount; uidListIndex++)
		{
			uidList.Add(reader.readLong());
		}
		// Each list's int count is read just before its items, so a wrong count on one list makes
		// every following field read from the wrong offset.
		int _nameListCount = reader.readInt();
		for (int nameListIndex = 0; nameListIndex < _nameListCount; nameListIndex++)
		{
			nameList.Add(reader.readUTF());
		}
		int _infoListCount = reader.readInt();
		for (int infoListIndex = 0; infoListIndex < _infoListCount; infoListIndex++)
		{
			DonateInfo item = new DonateInfo();
			item.Read(reader);
			this.infoList.Add(item);
		}
		int _requestListCount = reader.readInt();
		for (int requestListIndex = 0; requestListIndex < _requestListCount; requestListIndex++)
		{
			DonateRequestInfo item = new DonateRequestInfo();
			item.Read(reader);
			this.requestList.Add(item);
		}
		// The trailer size is a short; only a positive value reads bytes, otherwise optionalData
		// keeps its previous value.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(requestNum);
		writer.writeInt(donateNum);
		writer.writeInt(lastTime);
		{
			int _uidListCount = uidList.Count;
			writer.writeInt(_uidListCount);
			for (int uidListIndex = 0; uidListIndex < _uidListCount; uidListIndex++)
			{
				writer.writeLong(uidList[uidListIndex]);
			}
		}
		{
			int _nameListCount = nameList.Count;
			writer.writeInt(_nameListCount);
			for (int nameListIndex = 0; nameListIndex < _nameListCount; nameListIndex++)
			{
				writer.writeUTF(nameList[nameListIndex]);
			}
		}
		{
			int _infoListCount = infoList.Count;
			writer.writeInt(_infoListCount);
			for (int infoListIndex = 0; infoListIndex < _infoListCount; infoListIndex++)
			{
				infoList[infoListIndex].Write(writer);
			}
		}
		{
			int _requestListCount = requestList.Count;
			writer.writeInt(_requestListCount);
			for (int requestListIndex = 0; requestListIndex < _requestListCount; requestListIndex++)
			{
				requestList[requestListIndex].Write(writer);
			}
		}
		// Example: optionalSize 5 with optionalData null writes a zero size and no bytes, so a
		// later Read sees no trailer.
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
