/// <summary>
/// Converts a role load response to and from the stream. The int comes first, then three nested
/// objects that read and write themselves, always in this order: info, resources, war data. The
/// optional byte block comes last. The nested objects exist from construction, so Read fills them
/// in place.
/// </summary>
public class GC_Loading_Role_Msg {
	public int feedback;
	public RoleInfoBean roleInfoBean = new RoleInfoBean();
	public RoleResBean roleResBean = new RoleResBean();
	public RoleWarBean roleWarBean = new RoleWarBean();
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		roleInfoBean.Read(reader);
		roleResBean.Read(reader);
		roleWarBean.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		roleInfoBean.Write (writer);
		roleResBean.Write (writer);
		roleWarBean.Write (writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
