/// <summary>
/// Encodes an int shareid followed by a short length and optional bytes, in the same order in Read
/// and Write.
/// </summary>
public class CG_Share_Msg{
public int shareid;
public short optionalSize;
public byte[] optionalData;
public CG_Share_Msg()
{
}

public void Read(MsgReader reader)
{
  shareid = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(shareid);
  // For size 8 with an 8-byte array both are written; otherwise only 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
