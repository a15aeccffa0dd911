// Stand-in for NGUI's inventory example (InvGameItem): one item of a kind (InvBaseItem), with its
// quality and level.
public class InvGameItem
{
	// _LastDoNotUse closes the range and is no quality of its own.
	public enum Quality
	{
		Broken,
		Worn,
		Sturdy,
		Superior,
		Epic,
		Legendary,
		_LastDoNotUse,
	}

	public int itemID;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi)
	{
		itemID = id;
		baseItem = bi;
	}
}
