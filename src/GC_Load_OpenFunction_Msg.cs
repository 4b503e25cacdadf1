/*
 * Reads and writes an open-function reply made of a status int, a count-prefixed OpenFunctionBean
 * list and an optional byte tail, in one order shared by both methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class GC_Load_OpenFunction_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public List<OpenFunctionBean> openFunctionList = new List<OpenFunctionBean>();

	public GC_Load_OpenFunction_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		
		// A count of zero or less yields no entries; each bean reads its own fields from the same
		// reader in turn.
		int _openFunctionListSize = reader.readInt();
		for( int i = 0; i < _openFunctionListSize; ++i )
		{
			OpenFunctionBean _openFunctionList = new OpenFunctionBean();
			_openFunctionList.Read( reader );
			openFunctionList.Add( _openFunctionList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		
		// An empty list writes a count of 0 and no beans, which Read turns back into an empty
		// list.
		int _openFunctionListSize = openFunctionList.Count;
		writer.writeInt( _openFunctionListSize );
		for( int i = 0; i < _openFunctionListSize; ++i )
		{
				openFunctionList[i].Write( writer );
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
