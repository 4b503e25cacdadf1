/*
 * Decodes and encodes a message holding a status int, a count-prefixed list of HeroFragmentMsgBean
 * entries and an optional byte block. Read and Write use the same field order, so a change to one
 * must be made to the other.
 */
using System.Collections.Generic;
using UnityEngine;

public class GC_HeroFragment_ShowList_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public List<HeroFragmentMsgBean> showHeroFragmentList = new List<HeroFragmentMsgBean>();

	public GC_HeroFragment_ShowList_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		
		// A count of zero or less reads no entries. Entries are appended, so calling Read again on
		// the same instance keeps the earlier ones.
		int _showHeroFragmentListSize = reader.readInt();
		for( int i = 0; i < _showHeroFragmentListSize; ++i )
		{
			HeroFragmentMsgBean _showHeroFragmentList = new HeroFragmentMsgBean();
			_showHeroFragmentList.Read( reader );
			showHeroFragmentList.Add( _showHeroFragmentList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		
		int _showHeroFragmentListSize = showHeroFragmentList.Count;
		writer.writeInt( _showHeroFragmentListSize );
		for( int i = 0; i < _showHeroFragmentListSize; ++i )
		{
				showHeroFragmentList[i].Write( writer );
		}
		
		// The byte block is sent only when its length matches optionalSize exactly; otherwise a
		// single zero short is written in its place.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}
