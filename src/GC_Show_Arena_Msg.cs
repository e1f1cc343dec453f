/*
 * Decodes and encodes an arena overview reply as a fixed sequence. It holds feedback, the clubFlag
 * string, several int and long status fields, a count-prefixed list of plain ints in isWorship,
 * applyStatus, a count-prefixed list of ArenaInfo entries, and the optional trailer. Read and
 * Write follow the same order, field by field.
 */
using System.Collections.Generic;
public class GC_Show_Arena_Msg
{
	public int feedback;
	public string clubFlag;
	public int rank;
	public int isOpenArena;
	public int arenaLv;
	public int isNewEnter;
	public long loseCdTime;
	public int myWorshipNum;
	public List<int> isWorship = new List<int>();
	public int applyStatus;
	public List<ArenaInfo> arenaInfoList = new List<ArenaInfo>();
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_Arena_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		// clubFlag travels as a UTF string through the reader's readUTF and the writer's writeUTF.
		this.clubFlag = reader.readUTF();
		this.rank = reader.readInt();
		this.isOpenArena = reader.readInt();
		this.arenaLv = reader.readInt();
		this.isNewEnter = reader.readInt();
		this.loseCdTime = reader.readLong();
		this.myWorshipNum = reader.readInt();
		// isWorship elements are bare ints read one per count, with no bean wrapping each element.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			this.isWorship.Add(reader.readInt());
		}
		this.applyStatus = reader.readInt();
		// listCount is reused for the ArenaInfo count, which comes after applyStatus rather than
		// right after the int list.
		listCount = reader.readInt();
		for (int j = 0; j < listCount; j++)
		{
			ArenaInfo arenaInfo = new ArenaInfo();
			arenaInfo.Read(reader);
			this.arenaInfoList.Add(arenaInfo);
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
		writer.writeUTF(this.clubFlag);
		writer.writeInt(this.rank);
		writer.writeInt(this.isOpenArena);
		writer.writeInt(this.arenaLv);
		writer.writeInt(this.isNewEnter);
		writer.writeLong(this.loseCdTime);
		writer.writeInt(this.myWorshipNum);
		int count = this.isWorship.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			writer.writeInt(this.isWorship[i]);
		}
		writer.writeInt(this.applyStatus);
		count = this.arenaInfoList.Count;
		writer.writeInt(count);
		for (int j = 0; j < count; j++)
		{
			this.arenaInfoList[j].Write(writer);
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
