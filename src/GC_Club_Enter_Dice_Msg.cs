/*
 * Holds a dice reply of six ints, starting with the feedback code, then a short-prefixed byte
 * trailer. Read and Write handle the ints in one fixed order, so reordering a line on either side
 * shifts every later field.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Club_Enter_Dice: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Club_Enter_Dice_Msg
{
	public int feedback;
	public int gameStatus;
	public int gameTimes;
	public int imageCount;
	public int changeShakeTimes;
	public int payChangeShakeTimes;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Club_Enter_Dice_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		gameStatus = reader.readInt();
		gameTimes = reader.readInt();
		imageCount = reader.readInt();
		changeShakeTimes = reader.readInt();
		payChangeShakeTimes = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(gameStatus);
		writer.writeInt(gameTimes);
		writer.writeInt(imageCount);
		writer.writeInt(changeShakeTimes);
		writer.writeInt(payChangeShakeTimes);
		// The trailer bytes are written only when optionalSize is nonzero and matches
		// optionalData.Length; otherwise only a 0 is written.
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
