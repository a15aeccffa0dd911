// Stand-in for NGUI's inventory example (InvBaseItem): a kind of item in an InvDatabase, with its
// equipment slot and the range of levels an item of it gets.
public class InvBaseItem
{
	public int id16;
	public string name = "";
	public int slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}
