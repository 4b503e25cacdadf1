/*
 * Reads and writes club info: status and isAffiche ints, then the nested beans clubInfo, myInfo
 * and noticeInfo, then an optional byte tail.
 */
using UnityEngine;

public class GC_Load_Club_Info_Msg
{
	public int feedback;
	public int isAffiche;
	public short optionalSize;
	public byte[] optionalData;
	/// <summary>
	/// The nested beans are created with the message, so Read fills them in place and Write finds
	/// them non-null unless a caller replaces them.
	/// </summary>
	public MyClubInfoBean clubInfo = new MyClubInfoBean();
	public MyInfoBean myInfo = new MyInfoBean();
	public NoticeInfoBean noticeInfo = new NoticeInfoBean();

	public GC_Load_Club_Info_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.isAffiche = reader.readInt();
		this.clubInfo.Read( reader );
		this.myInfo.Read( reader );
		this.noticeInfo.Read( reader );
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeInt( this.isAffiche );
		this.clubInfo.Write( writer );
		this.myInfo.Write( writer );
		this.noticeInfo.Write( writer );
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}
