/*
 * Decodes and encodes a list of ArtifactData entries after a feedback int: an int count, then each
 * entry serialized by its own Read or Write, then an optional byte trailer. Write takes the count
 * from the list's current size, so the count sent always matches the number of entries written.
 */
using System.Collections.Generic;
public class GC_Show_Artifact_List_Msg
{
	public int feedback;
	public List<ArtifactData> showArtifactList = new List<ArtifactData>();
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_Artifact_List_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ArtifactData artifactData = new ArtifactData();
			artifactData.Read(reader);
			this.showArtifactList.Add(artifactData);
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
		int count = this.showArtifactList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			this.showArtifactList[i].Write(writer);
		}
		// A trailer is sent only when size and array agree; otherwise the length is written as 0.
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
