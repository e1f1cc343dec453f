using System.Collections.Generic;

/// <summary>
/// The spots the attackers of one actor have taken around it (ActorAIBase.dataList).
/// </summary>
public class PositioningDataList
{
    public List<PositioningData> dataList = new List<PositioningData>();

    public void Add(PositioningData data)
    {
        dataList.Add(data);
    }

    public void Remove(PositioningData data)
    {
        if (data != null)
        {
            dataList.Remove(data);
        }
    }
}
