/// <summary>
/// Encodes an int activityId followed by the optional block of a short length and that many bytes.
/// </summary>
public class CG_Resident_Activity_Msg{
public int activityId;
public short optionalSize;
public byte[] optionalData;
public CG_Resident_Activity_Msg()
{
}

public void Read(MsgReader reader)
{
  activityId = reader.readInt();
  optionalSize = reader.readShort();
  // Only a positive length triggers the byte read; zero or negative leaves optionalData unchanged.
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(activityId);
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
