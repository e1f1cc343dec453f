/*
 * Decodes and re-encodes a feedback code with a counted list of ClimbRole entries, then the shared
 * optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_ClimbRanking: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_ClimbRanking_Msg
{
	public int feedback;
	public List<ClimbRole> roleAttList = new List<ClimbRole>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_ClimbRanking_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// With a count of 2, two ClimbRole objects are built and each reads its own fields before
		// the trailer short is read.
		int roleAttList_length = reader.readInt();
		for (int i_roleAttList = 0; i_roleAttList < roleAttList_length; i_roleAttList++)
		{
			ClimbRole v_roleAttList = new ClimbRole();
			v_roleAttList.Read(reader);
			roleAttList.Add(v_roleAttList);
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
		writer.writeInt(roleAttList.Count);
		for (int i_roleAttList = 0; i_roleAttList < roleAttList.Count; i_roleAttList++)
		{
			roleAttList[i_roleAttList].Write(writer);
		}
		// The trailer is written only when the size is nonzero and the array exists with exactly
		// that many bytes; otherwise a zero short keeps the layout readable.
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
