/*
 * Builds ornament requests. Each method stores a writer from ObtainWriter in the shared static
 * msgWriter, writes its arguments in parameter order, ends with a short 0 and passes needWait to
 * SendPackage. Lists go out as an int count followed by that many elements, so the count and its
 * elements must always be written together.
 */
using UnityEngine;
using System.Collections.Generic;

#region 消息构造类

/// <summary>
/// Ornament requests use ids from 12400 upward: the list requests are 12400 and 12403, the rest
/// use even ids, and their replies use the next odd id.
/// </summary>
public  class OrnamentCGMessage : CGMessage
{

	public  static void CG_Get_OrnamentsChipList(bool needWait = true)
	{
		msgWriter = ObtainWriter(12400);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Get_OrnamentsList(bool needWait = true)
	{
		msgWriter = ObtainWriter(12403);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Dress_Ornaments(long heroKey, long ornamentsKey , bool needWait = true)
	{
		msgWriter = ObtainWriter(12406);
		msgWriter.writeLong(heroKey);
		msgWriter.writeLong(ornamentsKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Unsnatch_Ornaments(long heroKey, long ornamentsKey , bool needWait = true)
	{
		msgWriter = ObtainWriter(12408);
		msgWriter.writeLong(heroKey);
		msgWriter.writeLong(ornamentsKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The layout is long ornamentsKey, int count, count longs, then short 0. With materialList {7,
	/// 9} that gives key, 2, 7, 9, 0. An empty list sends count 0 and no elements. A null list
	/// throws at .Count before SendPackage is reached.
	/// </summary>
	public static void CG_Streng_Ornaments(long ornamentsKey, System.Collections.Generic.List<long> materialList , bool needWait = true)
	{
		msgWriter = ObtainWriter(12410);
		msgWriter.writeLong(ornamentsKey);
		int listCount = materialList.Count;
		msgWriter.writeInt(listCount);
		for(var i = 0; i < listCount; i++)
		{
			msgWriter.writeLong(materialList[i]);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Refine_Ornaments(long ornamentsKey , bool needWait = true)
	{
		msgWriter = ObtainWriter(12412);
		msgWriter.writeLong(ornamentsKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Uses the same count-then-items layout as CG_Streng_Ornaments, but with int elements and no
	/// leading key. The count is read once, so the loop and the header always agree.
	/// </summary>
	public static void CG_Streng_Compose(System.Collections.Generic.List<int> ornamentsCodeList , bool needWait = true)
	{
		msgWriter = ObtainWriter(12414);
		int listCount = ornamentsCodeList.Count;
		msgWriter.writeInt(listCount);
		for(var i = 0; i < listCount; i++)
		{
			msgWriter.writeInt(ornamentsCodeList[i]);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Grab_RoleList(int ornamentsChipCode, int type , bool needWait = true)
	{
		msgWriter = ObtainWriter(12416);
		msgWriter.writeInt(ornamentsChipCode);
		msgWriter.writeInt(type);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Writes rolekey, then ornamentsChipCode and type in the same order CG_Grab_RoleList uses for
	/// those two ints.
	/// </summary>
	public  static void CG_Grab_OrnamentsChip(long rolekey, int ornamentsChipCode, int type , bool needWait = true)
	{
		msgWriter = ObtainWriter(12418);
		msgWriter.writeLong(rolekey);
		msgWriter.writeInt(ornamentsChipCode);
		msgWriter.writeInt(type);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

}

#endregion
