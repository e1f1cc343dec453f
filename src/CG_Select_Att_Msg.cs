/// <summary>
/// Serializes an int attid followed by a short length and optional bytes, decoded in that order.
/// </summary>
public class CG_Select_Att_Msg{
public int attid;
public short optionalSize;
public byte[] optionalData;
public CG_Select_Att_Msg()
{
}

public void Read(MsgReader reader)
{
  attid = reader.readInt();
  optionalSize = reader.readShort();
  // A non-positive length reads nothing, so optionalData keeps its earlier value.
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(attid);
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
