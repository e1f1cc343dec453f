/*
 * Reads and writes one artifact. On the wire come its grade, owning hero key, artifact id and key,
 * then two count-prefixed lists of SuccinctPropData and StrengPropData, with each element reading
 * and writing its own fields, then the length-prefixed trailer. Write emits the fields in Read's
 * order, so a written record reads back to the same values. The trailer is the exception when its
 * size and data disagree.
 */
using System.Collections.Generic;

/// <summary>
/// A ArtifactData record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ArtifactData
{
	public int artifactGrade;
	public long heroKey;
	public int artifactId;
	public long artifactKey;
	public List<SuccinctPropData> succinctPropList = new List<SuccinctPropData>();
	public List<StrengPropData> StrengPropList = new List<StrengPropData>();
	public short optionalSize;
	public byte[] optionalData;

	public ArtifactData()
	{
	}

	public void Read(MsgReader reader)
	{
		artifactGrade = reader.readInt();
		heroKey = reader.readLong();
		artifactId = reader.readInt();
		artifactKey = reader.readLong();
		int succinctPropList_length = reader.readInt();
		for (int i_succinctPropList = 0; i_succinctPropList < succinctPropList_length; i_succinctPropList++)
		{
			SuccinctPropData v_succinctPropList = new SuccinctPropData();
			v_succinctPropList.Read(reader);
			succinctPropList.Add(v_succinctPropList);
		}
		// The second count is read only after every SuccinctPropData element, because its position
		// depends on how many bytes those elements used.
		int StrengPropList_length = reader.readInt();
		for (int i_StrengPropList = 0; i_StrengPropList < StrengPropList_length; i_StrengPropList++)
		{
			StrengPropData v_StrengPropList;
			v_StrengPropList = new StrengPropData();
			v_StrengPropList.Read(reader);
			StrengPropList.Add(v_StrengPropList);
		}
		optionalSize = reader.readShort();
		// A zero or negative size reads nothing, and optionalData stays as it was.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(artifactGrade);
		writer.writeLong(heroKey);
		writer.writeInt(artifactId);
		writer.writeLong(artifactKey);
		writer.writeInt(succinctPropList.Count);
		for (int i_succinctPropList = 0; i_succinctPropList < succinctPropList.Count; i_succinctPropList++)
		{
			succinctPropList[i_succinctPropList].Write(writer);
		}
		writer.writeInt(StrengPropList.Count);
		for (int i_StrengPropList = 0; i_StrengPropList < StrengPropList.Count; i_StrengPropList++)
		{
			StrengPropList[i_StrengPropList].Write(writer);
		}
		// A negative optionalSize can never equal an array length, so it also writes a zero
		// trailer.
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
