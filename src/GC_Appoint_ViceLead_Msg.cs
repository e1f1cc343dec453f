
///<summary>
///通知：GC_Appoint_ViceLead_Msg
///详细：任命副盟主
///备注：无
///</summary>
public class GC_Appoint_ViceLead_Msg
{
	/// <summary>
	/// The int feedback is the whole fixed payload, so the optional short length follows it
	/// directly on the wire.
	/// </summary>
	public int feedback;  //反馈码（1：任命成功 ，2：该系统未开启，任命失败，3：没有拥有自己联盟，任命失败，4：没有执政权限，任命失败， 5：副盟主已满，任命失败， 12：不在联盟，任命失败） 
	//region  optional
	public short optionalSize;
	public byte[] optionalData;


	public GC_Appoint_ViceLead_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		feedback = reader.readInt();
		//region optional
		optionalSize = reader.readShort();
		if ( optionalSize > 0 )
		{
			// A non-positive length reads no bytes.
			optionalData = reader.readBytes( optionalSize );
		}
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( feedback );
		//region optional
		if ( optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
		{
			// Zero is sent unless a nonzero size equals the array length.
			writer.writeShort( 0 );
		}
		else
		{
			writer.writeShort( optionalSize );
			writer.writeBytes( optionalData );
		}
	}
}
