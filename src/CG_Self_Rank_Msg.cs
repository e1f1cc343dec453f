/// <summary>
/// Encodes an int rankType, then a short length and that many optional bytes, mirrored by Read.
/// </summary>
public class CG_Self_Rank_Msg{
public int rankType;
public short optionalSize;
public byte[] optionalData;
public CG_Self_Rank_Msg()
{
}

public void Read(MsgReader reader)
{
  rankType = reader.readInt();
  optionalSize = reader.readShort();
  // Bytes are read only for a positive length; otherwise optionalData is left as it was.
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(rankType);
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
