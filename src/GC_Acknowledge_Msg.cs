
///<summary>
///通知：GC_Acknowledge_Msg
///详细：确认协议
///备注：无
///</summary>
public class GC_Acknowledge_Msg
{
	/// <summary>
	/// The payload is one int feedback followed by the optional short-prefixed block.
	/// </summary>
	public int feedback;  //反馈码（1：接受，2：拒绝）
	//region  optional
	public short optionalSize;
	public byte[] optionalData;


	public GC_Acknowledge_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		feedback = reader.readInt();
		//region optional
		optionalSize = reader.readShort();
		if ( optionalSize > 0 )
		{
			// A length of zero or less reads nothing further.
			optionalData = reader.readBytes( optionalSize );
		}
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( feedback );
		//region optional
		if ( optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
		{
			// Zero goes out when the size is zero, the array is null, or their lengths differ.
			writer.writeShort( 0 );
		}
		else
		{
			writer.writeShort( optionalSize );
			writer.writeBytes( optionalData );
		}
	}
}
