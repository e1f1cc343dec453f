/// <summary>
/// Encodes the content string through UTF read and write, followed by a short length and the
/// optional bytes.
/// </summary>
public class CG_Send_WorldOut_Msg{
public string content;
public short optionalSize;
public byte[] optionalData;
public CG_Send_WorldOut_Msg()
{
}

public void Read(MsgReader reader)
{
  content = reader.readUTF();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeUTF(content);
  // Null data, a zero size or a size not matching the array writes length 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
