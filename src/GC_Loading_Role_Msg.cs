/*
 * Carries a loaded role: a status int, then RoleInfoBean, RoleResBean and RoleWarBean in that
 * order, then an optional byte tail.
 */
using UnityEngine;

public class GC_Loading_Role_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public RoleInfoBean roleInfoBean = new RoleInfoBean();
	public RoleResBean roleResBean = new RoleResBean();
	public RoleWarBean roleWarBean = new RoleWarBean();

	public GC_Loading_Role_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		// The three beans share one reader, so each starts where the previous one stopped; their
		// order here and in Write must agree.
		this.roleInfoBean.Read( reader );
		this.roleResBean.Read( reader );
		this.roleWarBean.Read( reader );
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		this.roleInfoBean.Write( writer );
		this.roleResBean.Write( writer );
		this.roleWarBean.Write( writer );
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}
