/*
 * Carries club gift state: a status int, sendTimes and getTimes ints, three count-prefixed lists
 * of RoleGiftInfoBean, MyGiftInfoBean and ClubGiftInfoBean, and an optional byte tail. Each list
 * is a count followed by that many beans. The three lists come in a fixed order that Write
 * repeats, and only the counts tell the reader where one list ends and the next begins.
 */
using System.Collections.Generic;
using UnityEngine;

public class GC_Load_Club_Gift_Info_Msg
{
	public int feedback;
	public int sendTimes;
	public int getTimes;
	public short optionalSize;
	public byte[] optionalData;
	public List<RoleGiftInfoBean> roleGiftInfoList = new List<RoleGiftInfoBean>();
	public List<MyGiftInfoBean> myGiftInfoList = new List<MyGiftInfoBean>();
	public List<ClubGiftInfoBean> clubGiftInfoList = new List<ClubGiftInfoBean>();

	public GC_Load_Club_Gift_Info_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.sendTimes = reader.readInt();
		this.getTimes = reader.readInt();
		
		// Each loop consumes exactly the bytes its beans read; if one bean reads too few or too
		// many, every later list and the tail are misaligned.
		int _roleGiftInfoListSize = reader.readInt();
		for( int i = 0; i < _roleGiftInfoListSize; ++i )
		{
			RoleGiftInfoBean _roleGiftInfoList = new RoleGiftInfoBean();
			_roleGiftInfoList.Read( reader );
			roleGiftInfoList.Add( _roleGiftInfoList );
		}
		
		int _myGiftInfoListSize = reader.readInt();
		for( int i = 0; i < _myGiftInfoListSize; ++i )
		{
			MyGiftInfoBean _myGiftInfoList = new MyGiftInfoBean();
			_myGiftInfoList.Read( reader );
			myGiftInfoList.Add( _myGiftInfoList );
		}
		
		int _clubGiftInfoListSize = reader.readInt();
		for( int i = 0; i < _clubGiftInfoListSize; ++i )
		{
			ClubGiftInfoBean _clubGiftInfoList = new ClubGiftInfoBean();
			_clubGiftInfoList.Read( reader );
			clubGiftInfoList.Add( _clubGiftInfoList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeInt( this.sendTimes );
		writer.writeInt( this.getTimes );
		
		// Example: two role entries, none of mine and one club entry write the counts 2, 0 and 1,
		// each one just before its beans.
		int _roleGiftInfoListSize = roleGiftInfoList.Count;
		writer.writeInt( _roleGiftInfoListSize );
		for( int i = 0; i < _roleGiftInfoListSize; ++i )
		{
				roleGiftInfoList[i].Write( writer );
		}
		
		int _myGiftInfoListSize = myGiftInfoList.Count;
		writer.writeInt( _myGiftInfoListSize );
		for( int i = 0; i < _myGiftInfoListSize; ++i )
		{
				myGiftInfoList[i].Write( writer );
		}
		
		int _clubGiftInfoListSize = clubGiftInfoList.Count;
		writer.writeInt( _clubGiftInfoListSize );
		for( int i = 0; i < _clubGiftInfoListSize; ++i )
		{
				clubGiftInfoList[i].Write( writer );
		}
		
		// The tail becomes a lone zero short unless optionalSize and the array length agree.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}
