/*
 * Carries an int feedback, a count-prefixed list of HeroDecompose records and the optional
 * trailer, read and written in one shared order.
 */
using System.Collections.Generic;

public class GC_HeroDecomposeList_Msg
{
	public int feedback;
	public List<HeroDecompose> heroDecomposeList = new List<HeroDecompose>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_HeroDecomposeList_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			int i;
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				HeroDecompose tempHeroDecomposeList = new HeroDecompose();
				tempHeroDecomposeList.Read(reader);
				heroDecomposeList.Add(tempHeroDecomposeList);
			}
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int i;
		int size = heroDecomposeList.Count;
		// The count written here comes from heroDecomposeList.Count, and each record then writes
		// its own fields, so the reader can rebuild the list in order.
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			heroDecomposeList[i].Write(writer);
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
