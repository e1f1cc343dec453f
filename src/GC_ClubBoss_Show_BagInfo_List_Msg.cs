/*
 * Reads and writes a reply made of a status, an issend int and a counted list of ClubBossItem
 * entries, then the optional byte trailer. Both directions keep the same order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply ClubBoss_Show_BagInfo_List: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_ClubBoss_Show_BagInfo_List_Msg
{
	public int feedback;
	public int issend;
	public List<ClubBossItem> showClubBossBagList = new List<ClubBossItem>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_ClubBoss_Show_BagInfo_List_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		issend = reader.readInt();
		int showClubBossBagList_length = reader.readInt();
		for (int i_showClubBossBagList = 0; i_showClubBossBagList < showClubBossBagList_length; i_showClubBossBagList++)
		{
			// Each entry is a new object that reads its own fields, so ClubBossItem's Read and
			// Write decide how many bytes each item takes.
			ClubBossItem v_showClubBossBagList = new ClubBossItem();
			v_showClubBossBagList.Read(reader);
			showClubBossBagList.Add(v_showClubBossBagList);
		}
		// The trailer length is read only after all the items, so it lines up only if every item
		// consumed exactly its own bytes.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(issend);
		writer.writeInt(showClubBossBagList.Count);
		for (int i_showClubBossBagList = 0; i_showClubBossBagList < showClubBossBagList.Count; i_showClubBossBagList++)
		{
			showClubBossBagList[i_showClubBossBagList].Write(writer);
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
