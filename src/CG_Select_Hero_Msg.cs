/// <summary>
/// Encodes a long heroKey, then a short length and optional bytes, in the order Read consumes them.
/// </summary>
public class CG_Select_Hero_Msg{
public long heroKey;
public short optionalSize;
public byte[] optionalData;
public CG_Select_Hero_Msg()
{
}

public void Read(MsgReader reader)
{
  heroKey = reader.readLong();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeLong(heroKey);
  // Null data or an array that is not exactly optionalSize long writes length 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
