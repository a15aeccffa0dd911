/// <summary>
/// The ante settings of a room being made (stMAKEROOM.csANTE). The scene reads none of its values,
/// so the record holds none; clear() resets it with the room.
/// </summary>
public class ANTE {
	public void clear()
	{
	}
}
