/*
 * Carries one reply between a MsgReader and a MsgWriter. Read consumes four ints, two longs, a
 * count-prefixed list of LadderMathRivalInfo records, two more ints and a short-prefixed optional
 * byte block. Write emits the same sequence in the same order, so a written message reads back
 * field for field.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Ladder_Match_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Ladder_Match_Info_Msg
{
	public int feedback;
	public int refTime;
	public int ranking;
	public int integral;
	public long surplusChallengeTime;
	public long surplusTime;
	public List<LadderMathRivalInfo> rivalInfo = new List<LadderMathRivalInfo>();
	public int state;
	public int medalDay;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Ladder_Match_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		refTime = reader.readInt();
		ranking = reader.readInt();
		integral = reader.readInt();
		surplusChallengeTime = reader.readLong();
		surplusTime = reader.readLong();
		// On the wire the list is preceded by its element count. A count of zero or below runs the
		// loop no times and leaves the list as it was.
		int rivalInfo_length = reader.readInt();
		for (int i_rivalInfo = 0; i_rivalInfo < rivalInfo_length; i_rivalInfo++)
		{
			LadderMathRivalInfo v_rivalInfo = new LadderMathRivalInfo();
			v_rivalInfo.Read(reader);
			rivalInfo.Add(v_rivalInfo);
		}
		state = reader.readInt();
		medalDay = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(refTime);
		writer.writeInt(ranking);
		writer.writeInt(integral);
		writer.writeLong(surplusChallengeTime);
		writer.writeLong(surplusTime);
		writer.writeInt(rivalInfo.Count);
		for (int i_rivalInfo = 0; i_rivalInfo < rivalInfo.Count; i_rivalInfo++)
		{
			rivalInfo[i_rivalInfo].Write(writer);
		}
		writer.writeInt(state);
		writer.writeInt(medalDay);
		// The size and the bytes go out only when they agree. Otherwise, for example with a size
		// of 0 or a null array, a lone 0 is written.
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
