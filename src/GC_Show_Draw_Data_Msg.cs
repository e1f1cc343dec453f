/*
 * Encodes a draw int, then a list of strings written with writeUTF after an int count, then the
 * optional byte trailer, and Write mirrors Read field for field.
 */
using System.Collections.Generic;

public class GC_Show_Draw_Data_Msg
{

	public int feedback;
	public int draw;
	public List<string> nameList = new List<string>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Draw_Data_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		draw = reader.readInt();
		int _nameListCount = reader.readInt();
		for (int nameListIndex = 0; nameListIndex < _nameListCount; nameListIndex++)
		{
			// Strings are appended to nameList, so entries from a previous Read on the same
			// instance remain.
			nameList.Add(reader.readUTF());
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
		writer.writeInt(draw);
		{
			int _nameListCount = nameList.Count;
			writer.writeInt(_nameListCount);
			for (int nameListIndex = 0; nameListIndex < _nameListCount; nameListIndex++)
			{
				writer.writeUTF(nameList[nameListIndex]);
			}
		}
		// Example: optionalSize 1 with a one-byte array writes 1 and the byte, but an empty array
		// with size 1 writes 0.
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
