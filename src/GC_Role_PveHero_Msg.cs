/*
 * Carries the Role_PveHero reply as an int feedback, then an int-counted list of RoleHeroBean
 * records, then the short-sized optional trailer. Write emits the fields in the order Read
 * expects.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Role_PveHero: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Role_PveHero_Msg
{
	public int feedback;
	public List<RoleHeroBean> roleHeroList = new List<RoleHeroBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Role_PveHero_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Each RoleHeroBean consumes its own bytes from the reader. A count of zero or less leaves
		// the list empty on a new instance.
		int roleHeroList_length = reader.readInt();
		for (int i_roleHeroList = 0; i_roleHeroList < roleHeroList_length; i_roleHeroList++)
		{
			RoleHeroBean v_roleHeroList;
			v_roleHeroList = new RoleHeroBean();
			v_roleHeroList.Read(reader);
			roleHeroList.Add(v_roleHeroList);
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
		writer.writeInt(roleHeroList.Count);
		for (int i_roleHeroList = 0; i_roleHeroList < roleHeroList.Count; i_roleHeroList++)
		{
			roleHeroList[i_roleHeroList].Write(writer);
		}
		// When optionalData is null, the size written is 0 whatever optionalSize holds.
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
