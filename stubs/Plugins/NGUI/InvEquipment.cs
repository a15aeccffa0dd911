// Stand-in for NGUI's inventory example (InvEquipment): the items a character wears, one per slot.
using System.Collections.Generic;
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equippedItems = new List<InvGameItem>();

	// Puts the item on, in place of the one worn in its slot.
	public void Equip(InvGameItem item)
	{
		for (int i = 0; i < equippedItems.Count; i++)
		{
			if (equippedItems[i].baseItem.slot == item.baseItem.slot)
			{
				equippedItems[i] = item;
				return;
			}
		}
		equippedItems.Add(item);
	}
}
