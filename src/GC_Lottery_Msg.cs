/*
 * Reads and writes a lottery reply: status, id and leftTimes ints, freeCdTime as a long, a
 * count-prefixed LotteryRewardInfo list and an optional byte tail, in one order shared by Read and
 * Write.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Net.Sockets;


public class GC_Lottery_Msg
{
	public int feedback;
	public int id;
	public int leftTimes;
	public long freeCdTime;
	public short optionalSize;
	public byte[] optionalData;
	public List<LotteryRewardInfo> lotteryRewardList = new List<LotteryRewardInfo>();

	public GC_Lottery_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.id = reader.readInt();
		this.leftTimes = reader.readInt();
		// freeCdTime is a long, so Write must use writeLong for it, or the list count after it
		// would be read from the wrong place.
		this.freeCdTime = reader.readLong();
		
		int _lotteryRewardListSize = reader.readInt();
		for( int i = 0; i < _lotteryRewardListSize; ++i )
		{
			LotteryRewardInfo _lotteryRewardList = new LotteryRewardInfo();
			_lotteryRewardList.Read( reader );
			lotteryRewardList.Add( _lotteryRewardList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeInt( this.id );
		writer.writeInt( this.leftTimes );
		writer.writeLong( this.freeCdTime );
		
		// The count comes from Count, so an empty list writes 0 and no entries.
		int _lotteryRewardListSize = lotteryRewardList.Count;
		writer.writeInt( _lotteryRewardListSize );
		for( int i = 0; i < _lotteryRewardListSize; ++i )
		{
				lotteryRewardList[i].Write( writer );
		}
		
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}
