/*
 * Moves an int feedback, a long heroKey, a count-prefixed list of HeroSkill records and the
 * optional trailer, with Read and Write sharing the order.
 */
using System.Collections.Generic;

public class GC_HeroSkill_Show_Msg
{
	public int feedback;
	public long heroKey;
	public List<HeroSkill> heroSkillList = new List<HeroSkill>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_HeroSkill_Show_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// heroKey is read with readLong and written with writeLong, so both sides must use the
		// long form here for the list count that follows to line up.
		heroKey = reader.readLong();
		{
			int i;
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				HeroSkill tempHeroSkillList = new HeroSkill();
				tempHeroSkillList.Read(reader);
				heroSkillList.Add(tempHeroSkillList);
			}
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeLong(heroKey);
		int i;
		int size = heroSkillList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			heroSkillList[i].Write(writer);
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
