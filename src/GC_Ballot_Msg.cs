/*
 * Carries a reply made of four ints, a count-prefixed list of BallotBean entries and an optional
 * byte trailer, and moves it to and from the message stream. Read and Write visit the fields in
 * the same order, so any change to one must be mirrored in the other.
 */
using UnityEngine;
using System.Collections.Generic;


public class GC_Ballot_Msg
{
	public int feedback;
	
	public int canBallot;
	
	public int isBest;
	
	public int curTimes;
	
	public List<BallotBean> BallotsList = new List<BallotBean>();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		canBallot = reader.readInt();
		isBest = reader.readInt();
		curTimes = reader.readInt();
		{
			// The list arrives as an int count and then each bean's own encoding. Entries are
			// appended, so reading into a reused instance keeps the earlier ones.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				BallotBean obj = new BallotBean();
				obj.Read(reader);
				BallotsList.Add(obj);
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
		writer.writeInt(canBallot);
		writer.writeInt(isBest);
		writer.writeInt(curTimes);
		{
			int size = BallotsList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				BallotsList[i].Write(writer);
			}
		}
		// A zero size, a null array or an array whose length differs from optionalSize all become
		// a bare zero short. The reader then skips the trailer.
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
