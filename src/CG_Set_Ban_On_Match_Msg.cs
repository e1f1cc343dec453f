/// <summary>
/// Serializes a long teamId, then a short length and that many optional bytes, in the order Read
/// expects.
/// </summary>
public class CG_Set_Ban_On_Match_Msg{
public long teamId;
public short optionalSize;
public byte[] optionalData;
public CG_Set_Ban_On_Match_Msg()
{
}

public void Read(MsgReader reader)
{
  teamId = reader.readLong();
  optionalSize = reader.readShort();
  // A zero or negative length reads no bytes and leaves optionalData untouched.
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeLong(teamId);
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
