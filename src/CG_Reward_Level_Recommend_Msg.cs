/// <summary>
/// Transfers only a short length and that many optional bytes, decoded in the order they were
/// encoded.
/// </summary>
public class CG_Reward_Level_Recommend_Msg{
public short optionalSize;
public byte[] optionalData;
public CG_Reward_Level_Recommend_Msg()
{
}

public void Read(MsgReader reader)
{
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  // The payload is sent only if optionalData exists and is exactly optionalSize bytes long;
  // otherwise 0 is written.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
