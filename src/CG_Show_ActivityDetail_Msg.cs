/// <summary>
/// Serializes an int activityId, then the short-prefixed optional byte block, read back in the same
/// order.
/// </summary>
public class CG_Show_ActivityDetail_Msg{
public int activityId;
public short optionalSize;
public byte[] optionalData;
public CG_Show_ActivityDetail_Msg()
{
}

public void Read(MsgReader reader)
{
  activityId = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(activityId);
  // A negative size never equals an array length, so it is written as 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
