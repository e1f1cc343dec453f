using System.Collections.Generic;

/// <summary>
/// Shape of a friend-list page: entries plus flags for whether next and previous pages exist.
/// </summary>
public class FriendDataList
{
    private List<FriendData> friendList;
    private bool next;
    private bool previous;
}

public class FriendData
{
    private string name;
    private string id;
    private string Gallenex_ID;
}
