/*
 * Wraps a BallotBean for the record grid, and its CompareTo orders items by descending data.time,
 * so later times sort first.
 */
using System;
using UnityEngine;

public class BallotBeanItemData:System.IComparable
{
	public BallotBean data;
    public int ballotTime;

    public int CompareTo(object other)
    {
        var data2 = (BallotBeanItemData)other;
        if(data2 == null)
        {
            return 1;
        }

        return -1 * this.data.time.CompareTo(data2.data.time);
    }
}
