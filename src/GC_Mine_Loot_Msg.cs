/*
 * Decodes and encodes a loot result made of status, result and mineId ints, a count-prefixed
 * RewardData list and an optional byte tail, in one order shared by Read and Write.
 */
using System.Collections.Generic;
using UnityEngine;

public class GC_Mine_Loot_Msg
{
	public int feedback;
	public int result;
	public int mineId;
	public short optionalSize;
	public byte[] optionalData;
	public List<RewardData> rewardList = new List<RewardData>();

	public GC_Mine_Loot_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.result = reader.readInt();
		this.mineId = reader.readInt();
		
		// Each RewardData reads its own fields before the next starts; a count of zero or less
		// reads none.
		int _rewardListSize = reader.readInt();
		for( int i = 0; i < _rewardListSize; ++i )
		{
			RewardData _rewardList = new RewardData();
			_rewardList.Read( reader );
			rewardList.Add( _rewardList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeInt( this.result );
		writer.writeInt( this.mineId );
		
		int _rewardListSize = rewardList.Count;
		writer.writeInt( _rewardListSize );
		for( int i = 0; i < _rewardListSize; ++i )
		{
				rewardList[i].Write( writer );
		}
		
		// Example: an empty rewardList with no tail writes the three ints, a 0 count and a 0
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
