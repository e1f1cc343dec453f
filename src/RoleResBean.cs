/*
 * Moves a record of two longs and sixteen ints, then a trailer, between the message stream and
 * these fields. Read and Write list them in one order, and a field moved in one but not the other
 * would shift every value after it onto the wrong field.
 */
using System.Collections.Generic;

/// <summary>
/// A RoleResBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RoleResBean
{
	public long gold;
	public long diamond;
	public int exploit;
	public int essence;
	public int goldPetScore;
	public int contestScore;
	public int turntableEssence;
	public int mineral;
	public int wuExploit;
	public int ladderscore;
	public int medalTotal;
	public int treasure;
	public int herosoul;
	public int expPool;
	public int honour_M;
	public int honour_H;
	public int pubscore;
	public int lvPreferential;
	public short optionalSize;
	public byte[] optionalData;

	public RoleResBean()
	{
	}

	public void Read(MsgReader reader)
	{
		// gold and diamond are read as longs, unlike the rest, so their writes must stay writeLong
		// as well.
		gold = reader.readLong();
		diamond = reader.readLong();
		exploit = reader.readInt();
		essence = reader.readInt();
		goldPetScore = reader.readInt();
		contestScore = reader.readInt();
		turntableEssence = reader.readInt();
		mineral = reader.readInt();
		wuExploit = reader.readInt();
		ladderscore = reader.readInt();
		medalTotal = reader.readInt();
		treasure = reader.readInt();
		herosoul = reader.readInt();
		expPool = reader.readInt();
		honour_M = reader.readInt();
		honour_H = reader.readInt();
		pubscore = reader.readInt();
		lvPreferential = reader.readInt();
		optionalSize = reader.readShort();
		// Only a positive size pulls trailer bytes; zero or negative leaves the stream at the next
		// record.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(gold);
		writer.writeLong(diamond);
		writer.writeInt(exploit);
		writer.writeInt(essence);
		writer.writeInt(goldPetScore);
		writer.writeInt(contestScore);
		writer.writeInt(turntableEssence);
		writer.writeInt(mineral);
		writer.writeInt(wuExploit);
		writer.writeInt(ladderscore);
		writer.writeInt(medalTotal);
		writer.writeInt(treasure);
		writer.writeInt(herosoul);
		writer.writeInt(expPool);
		writer.writeInt(honour_M);
		writer.writeInt(honour_H);
		writer.writeInt(pubscore);
		writer.writeInt(lvPreferential);
		// The trailer goes out only when optionalSize equals the array length; otherwise a zero
		// size is written, so a reader expects no bytes.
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
