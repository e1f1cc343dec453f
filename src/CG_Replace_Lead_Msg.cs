/// <summary>
/// Encodes an int clubId followed by a short length and optional bytes, read back in the order
/// written.
/// </summary>
public class CG_Replace_Lead_Msg{
public int clubId;
public short optionalSize;
public byte[] optionalData;
public CG_Replace_Lead_Msg()
{
}

public void Read(MsgReader reader)
{
  clubId = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(clubId);
  // For size 3 with a 3-byte array both are sent; otherwise only length 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
