/*
 * Decodes and encodes an int feedback, an int isInit, a count-prefixed list of HeroAttributeBean
 * records and the optional trailer, with Read mirroring Write.
 */
using System.Collections.Generic;

public class GC_HeroDetailedList_Show_Msg
{
	public int feedback;
	public int isInit;
	public List<HeroAttributeBean> showHeroDetailedList = new List<HeroAttributeBean>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_HeroDetailedList_Show_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		isInit = reader.readInt();
		{
			int i;
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				// A fresh HeroAttributeBean is made for each entry so every list element holds its
				// own decoded values; for a count of 2 the loop builds and appends two beans.
				HeroAttributeBean tempShowHeroDetailedList = new HeroAttributeBean();
				tempShowHeroDetailedList.Read(reader);
				showHeroDetailedList.Add(tempShowHeroDetailedList);
			}
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(isInit);
		int i;
		int size = showHeroDetailedList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			showHeroDetailedList[i].Write(writer);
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
