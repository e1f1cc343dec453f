
///<summary>
///通知：GC_Accept_Apply_Msg
///详细：允许申请
///备注：无
///</summary>
public class GC_Accept_Apply_Msg
{
	/// <summary>
	/// Wire order is feedback, uid, applyState, then the optional block; the two ints are not
	/// adjacent, with the long uid between them.
	/// </summary>
	public int feedback;  //反馈码（1：接受，2：拒绝）
	public long uid;  //申请人uid
	public int applyState;  //申请状态（1：接受，2：拒绝）
	//region  optional
	public short optionalSize;
	public byte[] optionalData;


	public GC_Accept_Apply_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		feedback = reader.readInt();
		uid = reader.readLong();
		applyState = reader.readInt();
		//region optional
		optionalSize = reader.readShort();
		if ( optionalSize > 0 )
		{
			// Bytes are read only for a positive length.
			optionalData = reader.readBytes( optionalSize );
		}
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( feedback );
		writer.writeLong( uid );
		writer.writeInt( applyState );
		//region optional
		if ( optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
		{
			// A mismatch between size and array sends zero.
			writer.writeShort( 0 );
		}
		else
		{
			writer.writeShort( optionalSize );
			writer.writeBytes( optionalData );
		}
	}
}
