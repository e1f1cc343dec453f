/*
 * Decodes and encodes a ballot view reply: feedback, canBallot and isBest as three ints, an int
 * count followed by that many BallotBean entries, then the optional trailer. Each BallotBean reads
 * and writes its own fields at the current stream position.
 */
using System.Collections.Generic;
public class GC_Show_Ballot_Msg
{
	public int feedback;
	public int canBallot;
	public int isBest;
	public List<BallotBean> BallotsList = new List<BallotBean>();
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_Ballot_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.canBallot = reader.readInt();
		this.isBest = reader.readInt();
		// A count of zero or less reads no entries and leaves BallotsList as it was.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			BallotBean ballotBean = new BallotBean();
			ballotBean.Read(reader);
			this.BallotsList.Add(ballotBean);
		}
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.canBallot);
		writer.writeInt(this.isBest);
		int count = this.BallotsList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			this.BallotsList[i].Write(writer);
		}
		if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
