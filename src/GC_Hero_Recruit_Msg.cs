/*
 * Moves a recruit reply through the wire format as a status int, a count-prefixed RecruitHeroInfo
 * list and an optional byte tail, read and written in one shared order.
 */
using System.Collections.Generic;
using UnityEngine;

public class GC_Hero_Recruit_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public List<RecruitHeroInfo> recruitHeroList = new List<RecruitHeroInfo>();

	public GC_Hero_Recruit_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		
		int _recruitHeroListSize = reader.readInt();
		for( int i = 0; i < _recruitHeroListSize; ++i )
		{
			RecruitHeroInfo _recruitHeroList = new RecruitHeroInfo();
			_recruitHeroList.Read( reader );
			recruitHeroList.Add( _recruitHeroList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		
		// The count is taken from the list before writing, so the prefix matches the number of
		// entries that follow.
		int _recruitHeroListSize = recruitHeroList.Count;
		writer.writeInt( _recruitHeroListSize );
		for( int i = 0; i < _recruitHeroListSize; ++i )
		{
				recruitHeroList[i].Write( writer );
		}
		
		// A negative optionalSize can never equal an array length, so it also produces a zero
		// short.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}
