/*
 * Decodes and encodes current boss state: feedback, code, ranking and hurt, a counted list of
 * BossRole entries, then openCdTime, four int fields and doubleDamageCdTime, and the optional
 * trailer. Read and Write keep the same order, so the list must be consumed before openCdTime or
 * every later field shifts.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_CrrBoss: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_CrrBoss_Msg
{
	public int feedback;
	public int code;
	public int ranking;
	public int hurt;
	public List<BossRole> bossRankList = new List<BossRole>();
	public long openCdTime;
	public int openBossBattle;
	public int hp;
	public int surplustimes;
	public int vipbuytimes;
	public long doubleDamageCdTime;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_CrrBoss_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		code = reader.readInt();
		ranking = reader.readInt();
		hurt = reader.readInt();
		// Each BossRole consumes its own fields; the list ends after exactly the count given here.
		int bossRankList_length = reader.readInt();
		for (int i_bossRankList = 0; i_bossRankList < bossRankList_length; i_bossRankList++)
		{
			BossRole v_bossRankList;
			v_bossRankList = new BossRole();
			v_bossRankList.Read(reader);
			bossRankList.Add(v_bossRankList);
		}
		// openCdTime and doubleDamageCdTime are the two long fields, read with readLong and
		// written with writeLong.
		openCdTime = reader.readLong();
		openBossBattle = reader.readInt();
		hp = reader.readInt();
		surplustimes = reader.readInt();
		vipbuytimes = reader.readInt();
		doubleDamageCdTime = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(code);
		writer.writeInt(ranking);
		writer.writeInt(hurt);
		writer.writeInt(bossRankList.Count);
		for (int i_bossRankList = 0; i_bossRankList < bossRankList.Count; i_bossRankList++)
		{
			bossRankList[i_bossRankList].Write(writer);
		}
		writer.writeLong(openCdTime);
		writer.writeInt(openBossBattle);
		writer.writeInt(hp);
		writer.writeInt(surplustimes);
		writer.writeInt(vipbuytimes);
		writer.writeLong(doubleDamageCdTime);
		// A nonzero size, a non-null array and an exact length match are all needed for the
		// trailer bytes to go out.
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
