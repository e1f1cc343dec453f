/// <summary>
/// Serializes three ints (point, moldeId and C_result), then a short length and optional bytes;
/// Read and Write must keep this exact order.
/// </summary>
public class CG_Select_Incident_Msg{
public int point;
public int moldeId;
public int C_result;
public short optionalSize;
public byte[] optionalData;
public CG_Select_Incident_Msg()
{
}

public void Read(MsgReader reader)
{
  point = reader.readInt();
  moldeId = reader.readInt();
  C_result = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(point);
  writer.writeInt(moldeId);
  writer.writeInt(C_result);
  // Size 2 with a 2-byte array sends both; any mismatch or null data sends only 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
