/// <summary>
/// Serializes a long artifactKey and then a short-prefixed optional byte block, with Write matching
/// Read's order.
/// </summary>
public class CG_Resolve_Artifact_Msg{
public long artifactKey;
public short optionalSize;
public byte[] optionalData;
public CG_Resolve_Artifact_Msg()
{
}

public void Read(MsgReader reader)
{
  artifactKey = reader.readLong();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeLong(artifactKey);
  // Null data or a length other than optionalSize writes 0 and omits the payload.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
