/// <summary>
/// Serializes a long bindPassportId and a UTF bindUniqueKey string, then a short length and
/// optional bytes, in the same order in Read and Write.
/// </summary>
public class CG_Role_Bind_Msg{
public long bindPassportId;
public string bindUniqueKey;
public short optionalSize;
public byte[] optionalData;
public CG_Role_Bind_Msg()
{
}

public void Read(MsgReader reader)
{
  bindPassportId = reader.readLong();
  bindUniqueKey = reader.readUTF();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeLong(bindPassportId);
  writer.writeUTF(bindUniqueKey);
  // For size 6 with a 6-byte array both follow; otherwise only length 0 is written.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
