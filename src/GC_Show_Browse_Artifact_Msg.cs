/// <summary>
/// Carries feedback, then two ArtifactData values, formArtifact before toArtifact, each reading or
/// writing its own fields, then the optional trailer. Both beans exist from construction, so Read
/// fills them in place, and Write finds them non-null unless a caller has replaced them.
/// </summary>
public class GC_Show_Browse_Artifact_Msg
{
	public int feedback;
	public ArtifactData formArtifact = new ArtifactData();
	public ArtifactData toArtifact = new ArtifactData();
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_Browse_Artifact_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.formArtifact.Read(reader);
		this.toArtifact.Read(reader);
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		this.formArtifact.Write(writer);
		this.toArtifact.Write(writer);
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
