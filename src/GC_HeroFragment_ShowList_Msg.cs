/*
 * Serializes an int feedback, a count-prefixed list of HeroFragmentMsgBean records and the
 * optional trailer in a single order used by both Read and Write.
 */
using System.Collections.Generic;

public class GC_HeroFragment_ShowList_Msg
{
	public int feedback;
	public List<HeroFragmentMsgBean> showHeroFragmentList = new List<HeroFragmentMsgBean>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_HeroFragment_ShowList_Msg()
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
				HeroFragmentMsgBean tempShowHeroFragmentList = new HeroFragmentMsgBean();
				tempShowHeroFragmentList.Read(reader);
				showHeroFragmentList.Add(tempShowHeroFragmentList);
			}
		}
		// The trailer length is read after the list; with a value of 6, six bytes are read into
		// optionalData, while 0 or less reads nothing more.
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int i;
		int size = showHeroFragmentList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			showHeroFragmentList[i].Write(writer);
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
