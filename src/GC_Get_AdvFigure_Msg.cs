/*
 * Carries a feedback int, a count-prefixed list of AdvFigureBean entries and a short-prefixed byte
 * trailer. Each entry's five ints are read and written inline by this class, not by the bean.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_AdvFigure: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_AdvFigure_Msg
{
	public int feedback;
	public List<AdvFigureBean> advFigureList = new List<AdvFigureBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_AdvFigure_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int advFigureList_length = reader.readInt();
		for (int i_advFigureList = 0; i_advFigureList < advFigureList_length; i_advFigureList++)
		{
			AdvFigureBean v_advFigureList = new AdvFigureBean();
			// Each entry consumes five ints in the order textId, picId, moduleId, textureId,
			// index; a count of 2 means ten ints come before the trailer size.
			v_advFigureList.textId = reader.readInt();
			v_advFigureList.picId = reader.readInt();
			v_advFigureList.moduleId = reader.readInt();
			v_advFigureList.textureId = reader.readInt();
			v_advFigureList.index = reader.readInt();
			advFigureList.Add(v_advFigureList);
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
		writer.writeInt(advFigureList.Count);
		for (int i_advFigureList = 0; i_advFigureList < advFigureList.Count; i_advFigureList++)
		{
			AdvFigureBean v_advFigureList = advFigureList[i_advFigureList];
			// Write must list the five fields in the same order Read assigns them, because they
			// are placed purely by position.
			writer.writeInt(v_advFigureList.textId);
			writer.writeInt(v_advFigureList.picId);
			writer.writeInt(v_advFigureList.moduleId);
			writer.writeInt(v_advFigureList.textureId);
			writer.writeInt(v_advFigureList.index);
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
