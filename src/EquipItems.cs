using UnityEngine;
using System;

/// <summary>
/// Simple example script that assigns the specified items to the Equipment on start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// If you don't want to figure out the item IDs this way, you can always drag
			// the items directly into the inspector's 'Item List' (currently hidden field).
			// It's a serialized list of GameObjects with InventoryItem scripts attached.

			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// _LastDoNotUse marks the end of the quality range. Random.Range with int arguments
			// never returns the maximum, so this last value is never picked.
			int qualityLevels = (int)(InvGameItem.Quality._LastDoNotUse);

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(itemID);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(itemID, bi);
					item.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, qualityLevels);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// The component removes itself after its single run, even when no item was equipped.
		Destroy(this);
	}
}
