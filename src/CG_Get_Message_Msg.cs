/*
 * Carries no fields, so Read consumes no bytes and Write emits none.
 */
using UnityEngine;

public class CG_Get_Message_Msg
{
	public CG_Get_Message_Msg()
	{
		
	}
    public void Read(MsgReader reader)
    {
		
    }

    public void Write(MsgWriter writer)
    {
		
    }
}
