/*
 * Serializes a ranking reply made of status and rankType ints, a count-prefixed HeroRankInfo list
 * and an optional trailing byte block, in the same order for Read and Write.
 */
using System.Collections.Generic;
using UnityEngine;

public class GC_HeroShow_Rank_Msg
{
	public int feedback;
	public int rankType;
	public short optionalSize;
	public byte[] optionalData;
	public List<HeroRankInfo> rankInfoList = new List<HeroRankInfo>();

	public GC_HeroShow_Rank_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.rankType = reader.readInt();
		
		int _rankInfoListSize = reader.readInt();
		for( int i = 0; i < _rankInfoListSize; ++i )
		{
			HeroRankInfo _rankInfoList = new HeroRankInfo();
			_rankInfoList.Read( reader );
			rankInfoList.Add( _rankInfoList );
		}
		
		// A size of zero or less leaves optionalData untouched, so it may still hold bytes from
		// before this Read.
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeInt( this.rankType );
		
		int _rankInfoListSize = rankInfoList.Count;
		writer.writeInt( _rankInfoListSize );
		for( int i = 0; i < _rankInfoListSize; ++i )
		{
				rankInfoList[i].Write( writer );
		}
		
		// For example, optionalSize 4 with a 3-byte array writes only the zero short and drops the
		// bytes.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}
