/*
 * Reads and writes a hero skill reply made of a status int, heroKey as a long, a count-prefixed
 * HeroSkill list and an optional byte tail, with Write mirroring Read's order.
 */
using System.Collections.Generic;
using UnityEngine;

public class GC_HeroSkill_Show_Msg
{
	public int feedback;
	public long heroKey;
	public short optionalSize;
	public byte[] optionalData;
	public List<HeroSkill> heroSkillList = new List<HeroSkill>();

	public GC_HeroSkill_Show_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.heroKey = reader.readLong();
		
		// This count drives the loop, and each HeroSkill consumes its own bytes from the same
		// reader before the next one starts.
		int _heroSkillListSize = reader.readInt();
		for( int i = 0; i < _heroSkillListSize; ++i )
		{
			HeroSkill _heroSkillList = new HeroSkill();
			_heroSkillList.Read( reader );
			heroSkillList.Add( _heroSkillList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeLong( this.heroKey );
		
		int _heroSkillListSize = heroSkillList.Count;
		writer.writeInt( _heroSkillListSize );
		for( int i = 0; i < _heroSkillListSize; ++i )
		{
				heroSkillList[i].Write( writer );
		}
		
		// The tail is sent only when optionalSize is nonzero and equals the array length, so the
		// size prefix always describes the bytes that follow.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}
