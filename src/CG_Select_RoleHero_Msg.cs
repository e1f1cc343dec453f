/// <summary>
/// Serializes two longs, roleKey then herokey, followed by a short length and optional bytes;
/// swapping them in only one method would make the other misread.
/// </summary>
public class CG_Select_RoleHero_Msg{
public long roleKey;
public long herokey;
public short optionalSize;
public byte[] optionalData;
public CG_Select_RoleHero_Msg()
{
}

public void Read(MsgReader reader)
{
  roleKey = reader.readLong();
  herokey = reader.readLong();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeLong(roleKey);
  writer.writeLong(herokey);
  // Only a nonzero size equal to the array length sends bytes; otherwise 0 is written.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
