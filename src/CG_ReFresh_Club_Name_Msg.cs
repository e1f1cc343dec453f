/// <summary>
/// Carries no fields beyond a short length and that many optional bytes, read and written in that
/// order.
/// </summary>
public class CG_ReFresh_Club_Name_Msg{
public short optionalSize;
public byte[] optionalData;
public CG_ReFresh_Club_Name_Msg()
{
}

public void Read(MsgReader reader)
{
  optionalSize = reader.readShort();
  // A zero or negative length reads nothing and leaves optionalData as it was.
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
