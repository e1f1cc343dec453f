/// <summary>
/// Serializes an int type, a long teamId, then a short-length-prefixed optional byte block, in the
/// same order in Read and Write.
/// </summary>
public class CG_Quick_Join_Team_Msg{
public int type;
public long teamId;
public short optionalSize;
public byte[] optionalData;
public CG_Quick_Join_Team_Msg()
{
}

public void Read(MsgReader reader)
{
  type = reader.readInt();
  teamId = reader.readLong();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(type);
  writer.writeLong(teamId);
  // Size 0, null data or a mismatch (size 3 with a 2-byte array) writes length 0 and no bytes.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
