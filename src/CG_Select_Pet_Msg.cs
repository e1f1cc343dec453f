/// <summary>
/// Encodes an int id followed by the optional block of a short length and that many bytes.
/// </summary>
public class CG_Select_Pet_Msg{
public int id;
public short optionalSize;
public byte[] optionalData;
public CG_Select_Pet_Msg()
{
}

public void Read(MsgReader reader)
{
  id = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(id);
  // A zero size, null data or a length mismatch writes 0 and no payload.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
