/// <summary>
/// Encodes a long key, then a short length and the optional bytes; Write mirrors Read field for
/// field.
/// </summary>
public class CG_Read_Email_Msg{
public long key;
public short optionalSize;
public byte[] optionalData;
public CG_Read_Email_Msg()
{
}

public void Read(MsgReader reader)
{
  key = reader.readLong();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeLong(key);
  // With size 4 and a 4-byte array both go out; a 5-byte array instead yields length 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
