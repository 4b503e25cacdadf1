/*
 * Builds and sends the mine-feature requests. Each static method stores a writer from ObtainWriter
 * in the shared static msgWriter, writes its arguments in parameter order, appends a trailing
 * short 0 and passes needWait to SendPackage. Request ids are even numbers from 14600 to 14620.
 * Each reply that MineGCMessage registers uses the request id plus one, for example 14602 to
 * 14603.
 */
using UnityEngine;

#region 消息构造类

public  class MineCGMessage : CGMessage
{

	public  static void CG_Tab_Data(int tab , int areaId , bool needWait = true)
	{
		// The first int on the wire is tab and the second is areaId, so the order of the two
		// writes must follow the order of the parameters.
		msgWriter = ObtainWriter(14600);
		msgWriter.writeInt(tab);
		msgWriter.writeInt(areaId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Mine_Data(int mineId , bool needWait = true)
	{
		msgWriter = ObtainWriter(14602);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Mine_Occupy(int mineId , bool needWait = true)
	{
		msgWriter = ObtainWriter(14604);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Mine_Help(int mineId , bool needWait = true)
	{
		msgWriter = ObtainWriter(14606);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The long uid is written before mineId, which is the reverse of CG_Mine_BeatBack's order. The
	/// argument order here is also the wire order, so the two writes must not be swapped.
	/// </summary>
	public  static void CG_Mine_Kick(long uid , int mineId , bool needWait = true)
	{
		msgWriter = ObtainWriter(14608);
		msgWriter.writeLong(uid);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Mine_SetTime(int mineId , int time , bool needWait = true)
	{
		msgWriter = ObtainWriter(14610);
		msgWriter.writeInt(mineId);
		msgWriter.writeInt(time);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Mine_GiveUp(int mineId , bool needWait = true)
	{
		msgWriter = ObtainWriter(14612);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// This request uses id 14620, after 14618, rather than sitting next to CG_Mine_GiveUp's 14612.
	/// Its reply, 14621, is registered in MineGCMessage.
	/// </summary>
	public  static void CG_Mine_Helper_GiveUp(int mineId , bool needWait = true)
	{
		msgWriter = ObtainWriter(14620);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Mine_Loot(int mineId , bool needWait = true)
	{
		msgWriter = ObtainWriter(14614);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Mine_BeatBack(int mineId , long uid , bool needWait = true)
	{
		msgWriter = ObtainWriter(14616);
		msgWriter.writeInt(mineId);
		msgWriter.writeLong(uid);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Mine_LogData(int type , bool needWait = true)
	{
		msgWriter = ObtainWriter(14618);
		msgWriter.writeInt(type);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

}

#endregion
