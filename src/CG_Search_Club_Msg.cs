/// <summary>
/// Encodes the clumName string through UTF read and write, then a short length and that many
/// optional bytes.
/// </summary>
public class CG_Search_Club_Msg{
public string clumName;
public short optionalSize;
public byte[] optionalData;
public CG_Search_Club_Msg()
{
}

public void Read(MsgReader reader)
{
  clumName = reader.readUTF();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeUTF(clumName);
  // Null data, a zero size or a differing array length all write 0 and skip the bytes.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
