/*
 * Wraps a BallotBean with a ballot time; CompareTo negates the time comparison, so sorting puts
 * larger data.time first.
 */
using UnityEngine;
using System;

public class BallotBeanItemData : IComparable
{
    public BallotBean data;
    public int ballotTime;

    // Used to sort balled item.
    public int CompareTo(object other)
    {
        BallotBeanItemData otherItem = (BallotBeanItemData)other;
        if (otherItem == null)
            return 1;
        return (-1) * data.time.CompareTo(otherItem.data.time);
    }
}
