
///<summary>
///通知：GC_Abdicate_Club_Msg
///详细：让贤
///备注：无
///</summary>
public class GC_Abdicate_Club_Msg
{
	/// <summary>
	/// feedback is read before uid; both methods keep that order, followed by the short optional
	/// length.
	/// </summary>
	public int feedback;  //反馈码（1：成功，2：该系统未开启，申请失败，3：没有拥有自己联盟，申请失败，4：没有执政权限，申请失败，5：副盟主已满，申请失败，6：已经有人申请，申请失败， 20：积极值不足，申请失败，12：不在联盟，申请失败，14：没有该联盟，申请失败)
	public long uid;  //申请人uid
	//region  optional
	public short optionalSize;
	public byte[] optionalData;


	public GC_Abdicate_Club_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		feedback = reader.readInt();
		uid = reader.readLong();
		//region optional
		optionalSize = reader.readShort();
		if ( optionalSize > 0 )
		{
			// A positive length consumes that many bytes; zero or negative consumes none.
			optionalData = reader.readBytes( optionalSize );
		}
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( feedback );
		writer.writeLong( uid );
		//region optional
		if ( optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
		{
			// Zero is sent unless the size is nonzero and equals the array length.
			writer.writeShort( 0 );
		}
		else
		{
			writer.writeShort( optionalSize );
			writer.writeBytes( optionalData );
		}
	}
}
