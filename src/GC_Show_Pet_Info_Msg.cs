/*
 * Moves a reply between the wire and its public fields: four ints, a long, a count-prefixed list
 * of ints, another long and the optional byte trailer. Write emits exactly the sequence that Read
 * consumes.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Pet_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Pet_Info_Msg
{
	public int feedback;
	public int id;
	public int wishNum;
	public int onFashionDressId;
	public long fight;
	public List<int> fashionDress = new List<int>();
	public long lastTime;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Pet_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		id = reader.readInt();
		wishNum = reader.readInt();
		onFashionDressId = reader.readInt();
		fight = reader.readLong();
		// fashionDress is framed by its own count: a count of 2 followed by two ints fills two
		// entries. lastTime is read right after the last one.
		int fashionDress_length = reader.readInt();
		for (int i_fashionDress = 0; i_fashionDress < fashionDress_length; i_fashionDress++)
		{
			int v_fashionDress = default(int);
			v_fashionDress = reader.readInt();
			fashionDress.Add(v_fashionDress);
		}
		lastTime = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(id);
		writer.writeInt(wishNum);
		writer.writeInt(onFashionDressId);
		writer.writeLong(fight);
		writer.writeInt(fashionDress.Count);
		for (int i_fashionDress = 0; i_fashionDress < fashionDress.Count; i_fashionDress++)
		{
			writer.writeInt(fashionDress[i_fashionDress]);
		}
		writer.writeLong(lastTime);
		// The trailer carries bytes only when optionalSize is positive and equals
		// optionalData.Length.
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
