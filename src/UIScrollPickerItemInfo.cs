/// <summary>
/// One row of a scroll picker: its place in the list and the data it shows.
/// </summary>
public class UIScrollPickerItemInfo
{
    public int index;
    public object mDataBase;
}
