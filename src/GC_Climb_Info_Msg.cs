/*
 * Serializes a climb-state reply: ten ints, an int list, one more int, another int list, two
 * PassStar lists, two AddAtt lists and the optional trailer. Read and Write walk these in an
 * identical sequence. Each list is an int count and its items, and the lone allPass int sits
 * between the two int lists, so its position must be kept on both sides.
 */
using UnityEngine;
using System.Collections.Generic;


public class GC_Climb_Info_Msg
{
	public int feedback;
	
	public int pass;
	
	public int historymaxstar;
	
	public int historymaxpass;
	
	public int todaymaxstar;
	
	public int currentroundstar;
	
	public int currentstar;
	
	public int resetcount;
	
	public int lastresult;
	
	public int status;
	
	public List<int> threeStepList = new List<int>();
	
	public int allPass;
	
	public List<int> passrewardids = new List<int>();
	
	public List<PassStar> passStarList = new List<PassStar>();
	
	public List<PassStar> upPassStarList = new List<PassStar>();
	
	public List<AddAtt> selectAttList = new List<AddAtt>();
	
	public List<AddAtt> addAttList = new List<AddAtt>();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		pass = reader.readInt();
		historymaxstar = reader.readInt();
		historymaxpass = reader.readInt();
		todaymaxstar = reader.readInt();
		currentroundstar = reader.readInt();
		currentstar = reader.readInt();
		resetcount = reader.readInt();
		lastresult = reader.readInt();
		status = reader.readInt();
		{
			// Each plain int list is a count followed by that many ints. For example, [3,5]
			// travels as 2, 3, 5.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				threeStepList.Add(reader.readInt());
			}
		}
		// allPass is not part of any list. It is read between threeStepList and passrewardids, so
		// it must be written at the same point.
		allPass = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				passrewardids.Add(reader.readInt());
			}
		}
		{
			// passStarList and upPassStarList share the PassStar type but are separate blocks,
			// each with its own count, in this order.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				PassStar obj = new PassStar();
				obj.Read(reader);
				passStarList.Add(obj);
			}
		}
		{
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				PassStar obj = new PassStar();
				obj.Read(reader);
				upPassStarList.Add(obj);
			}
		}
		{
			// selectAttList comes before addAttList. Both hold AddAtt records, so swapping them
			// would go undetected.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				AddAtt obj = new AddAtt();
				obj.Read(reader);
				selectAttList.Add(obj);
			}
		}
		{
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				AddAtt obj = new AddAtt();
				obj.Read(reader);
				addAttList.Add(obj);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(pass);
		writer.writeInt(historymaxstar);
		writer.writeInt(historymaxpass);
		writer.writeInt(todaymaxstar);
		writer.writeInt(currentroundstar);
		writer.writeInt(currentstar);
		writer.writeInt(resetcount);
		writer.writeInt(lastresult);
		writer.writeInt(status);
		{
			// Counts come from the lists at write time. An empty list writes just 0, which Read
			// needs to step on to the next block.
			int size = threeStepList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				writer.writeInt(threeStepList[i]);
			}
		}
		writer.writeInt(allPass);
		{
			int size = passrewardids.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				writer.writeInt(passrewardids[i]);
			}
		}
		{
			int size = passStarList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				passStarList[i].Write(writer);
			}
		}
		{
			int size = upPassStarList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				upPassStarList[i].Write(writer);
			}
		}
		{
			int size = selectAttList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				selectAttList[i].Write(writer);
			}
		}
		{
			int size = addAttList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				addAttList[i].Write(writer);
			}
		}
		// The trailer follows the last list. It is written as a zero length unless the size is
		// nonzero and matches the array.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}

	}
}
