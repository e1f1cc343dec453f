/// <summary>
/// Serializes the name string through readUTF and writeUTF, then a short length and optional bytes,
/// in matching order.
/// </summary>
public class CG_Rename_Msg{
public string name;
public short optionalSize;
public byte[] optionalData;
public CG_Rename_Msg()
{
}

public void Read(MsgReader reader)
{
  name = reader.readUTF();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeUTF(name);
  // Size 0, null data or a size differing from the array length writes 0 and no bytes.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
