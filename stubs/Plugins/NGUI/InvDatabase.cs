// Stand-in for NGUI's inventory example (InvDatabase): a component holding item kinds; FindByID looks
// an id up in every enabled database.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> enabledDatabases = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable()
	{
		enabledDatabases.Add(this);
	}

	void OnDisable()
	{
		enabledDatabases.Remove(this);
	}

	// Null when no database has it.
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in enabledDatabases)
		{
			foreach (InvBaseItem item in db.items)
			{
				if (item.id16 == id)
					return item;
			}
		}
		return null;
	}
}
