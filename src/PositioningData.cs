/*
 * Holds placement data for each occupant and keeps a linked list of them sorted ascending by left.
 * AddOrderly inserts while keeping that order, and GetImmediatelyInsertPos finds where a value
 * would go without inserting it. Remove and Init take entries out.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class PositioningData
{
    public Vector3 pos;
    public float size;
    public float dist;
    public float range;
    public float halfRange;
    public float polarPos;
    public float left;
    public float right;

    /// <summary>
    /// Copies every field into an existing instance, so dest keeps its identity and any list node
    /// that holds it.
    /// </summary>
    public static void Copy(PositioningData org, PositioningData dest)
    {
        dest.pos = org.pos;
        dest.size = org.size;
        dest.dist = org.dist;
        dest.range = org.range;
        dest.halfRange = org.halfRange;
        dest.polarPos = org.polarPos;
        dest.left = org.left;
        dest.right = org.right;
    }
}
public class PositioningDataList
{
	public LinkedList<PositioningData> dataList = new LinkedList<PositioningData>();
    public const int MAX_POSITION_COUNT = 10;
    public const float ERROR = -10f;
    public void Init()
    {
		dataList.Clear();
    }

    public void Remove(PositioningData data)
    {
		dataList.Remove(data);
    }
	
	/// <summary>
	/// A left equal to the first node's goes before it, and one equal to the last node's goes after
	/// it. In the middle, the new entry goes before the first node whose left is not smaller. For
	/// lefts 1, 3, 5, adding 4 lands before 5.
	/// </summary>
	public void AddOrderly(PositioningData data)
	{
		if(dataList.Count == 0)
		{
			dataList.AddFirst(data);
			return;
		}
		
		if(data.left <= dataList.First.Value.left)
		{
			dataList.AddFirst(data);
		}
		else if(data.left >= dataList.Last.Value.left)
		{
			dataList.AddLast(data);
		}
		else
		{
			LinkedListNode<PositioningData> curNode = dataList.First;
			while(curNode != null)
			{							
				if(data.left <= curNode.Value.left)
				{
					dataList.AddBefore(curNode, data);
					break;
				}	
				curNode = curNode.Next;
			}
		}
	}
	
	/// <summary>
	/// The scan starts at the second node, so the first node is never returned. For lefts 1, 3, 5,
	/// a left of 0 returns the node holding 3. A one-node list, or a left above every later value,
	/// returns null.
	/// </summary>
	public LinkedListNode<PositioningData> GetImmediatelyInsertPos(PositioningData pos) 
	{
		if(dataList.Count < 1)
		{
			return null;
		}
		
		LinkedListNode<PositioningData> curNode = dataList.First.Next;
		while(curNode != null)
		{							
			if(pos.left <= curNode.Value.left)
			{
				return curNode;
			}	
			curNode = curNode.Next;
		}
		return null;
	}
}
