/*
 * Encodes a feedback int, a count-prefixed list of ClubCastleInfo records and a short-prefixed
 * byte trailer, with Write matching Read field for field.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Club_Enter_Battle: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Club_Enter_Battle_Msg
{
	public int feedback;
	public List<ClubCastleInfo> clubCastleInfoList = new List<ClubCastleInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Club_Enter_Battle_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int clubCastleInfoList_length = reader.readInt();
		// Each pass of the loop creates a new ClubCastleInfo and lets it consume its own fields,
		// so the trailer is read only after every record. A count of zero or less yields no
		// records.
		for (int i_clubCastleInfoList = 0; i_clubCastleInfoList < clubCastleInfoList_length; i_clubCastleInfoList++)
		{
			ClubCastleInfo v_clubCastleInfoList = new ClubCastleInfo();
			v_clubCastleInfoList.Read(reader);
			clubCastleInfoList.Add(v_clubCastleInfoList);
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
		writer.writeInt(clubCastleInfoList.Count);
		for (int i_clubCastleInfoList = 0; i_clubCastleInfoList < clubCastleInfoList.Count; i_clubCastleInfoList++)
		{
			// Each record's Write must emit what its Read consumes, or the trailer size lands at
			// the wrong position for the decoder.
			clubCastleInfoList[i_clubCastleInfoList].Write(writer);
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
