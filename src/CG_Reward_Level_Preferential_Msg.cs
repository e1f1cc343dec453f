/// <summary>
/// Serializes an int level followed by a short length and optional bytes; Read must consume them in
/// Write's order.
/// </summary>
public class CG_Reward_Level_Preferential_Msg{
public int level;
public short optionalSize;
public byte[] optionalData;
public CG_Reward_Level_Preferential_Msg()
{
}

public void Read(MsgReader reader)
{
  level = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(level);
  // A zero size, null data or a length mismatch writes 0 with no bytes.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
