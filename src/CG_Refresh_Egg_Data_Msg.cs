/// <summary>
/// Transfers only an optional byte block prefixed by its short length; Read and Write agree on this
/// layout.
/// </summary>
public class CG_Refresh_Egg_Data_Msg{
public short optionalSize;
public byte[] optionalData;
public CG_Refresh_Egg_Data_Msg()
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
  // Size 5 with a null array writes length 0, so no payload follows.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
