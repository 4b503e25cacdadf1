/*
 * Reads and writes a mine's data: a status int, uid and fightPower as longs, a name string, nine
 * ints from level to caRob, a count-prefixed HelperData list and an optional byte tail. Read and
 * Write list these fields in one order, so adding or moving a field must be done on both sides.
 */
using System.Collections.Generic;
using UnityEngine;

public class GC_Mine_Data_Msg
{
	public int feedback;
	public long uid;
	public long fightPower;
	public string name;
	public int level;
	public int viplvl;
	public int mineId;
	public int time;
	public int setTime;
	public int speed;
	public int timeAddition;
	public int outPut;
	public int caRob;
	public short optionalSize;
	public byte[] optionalData;
	public List<HelperData> helperList = new List<HelperData>();

	public GC_Mine_Data_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.uid = reader.readLong();
		this.fightPower = reader.readLong();
		// name is the only string here and goes through the readUTF and writeUTF pair, so how many
		// bytes it takes is decided by that pair, not by this class.
		this.name = reader.readUTF();
		this.level = reader.readInt();
		this.viplvl = reader.readInt();
		this.mineId = reader.readInt();
		this.time = reader.readInt();
		this.setTime = reader.readInt();
		this.speed = reader.readInt();
		this.timeAddition = reader.readInt();
		this.outPut = reader.readInt();
		this.caRob = reader.readInt();
		
		// helperList comes straight after caRob; a count of zero or less adds nothing to it.
		int _helperListSize = reader.readInt();
		for( int i = 0; i < _helperListSize; ++i )
		{
			HelperData _helperList = new HelperData();
			_helperList.Read( reader );
			helperList.Add( _helperList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeLong( this.uid );
		writer.writeLong( this.fightPower );
		writer.writeUTF( this.name );
		writer.writeInt( this.level );
		writer.writeInt( this.viplvl );
		writer.writeInt( this.mineId );
		writer.writeInt( this.time );
		writer.writeInt( this.setTime );
		writer.writeInt( this.speed );
		writer.writeInt( this.timeAddition );
		writer.writeInt( this.outPut );
		writer.writeInt( this.caRob );
		
		int _helperListSize = helperList.Count;
		writer.writeInt( _helperListSize );
		for( int i = 0; i < _helperListSize; ++i )
		{
				helperList[i].Write( writer );
		}
		
		// The tail is sent only when optionalSize is nonzero and matches the array length.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}
