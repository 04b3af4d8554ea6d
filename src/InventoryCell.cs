/*
 * One inventory slot: PutItem moves the item onto the slot's origin; ExtractItem empties the slot,
 * optionally destroying the item, and deselects it.
 */
using UnityEngine;

public class InventoryCell : MonoBehaviour
{
	public PickedItem item;
	public bool isSelected;

	public void PutItem(PickedItem newItem)
	{
		item = newItem;
		item.transform.parent = transform;
		item.transform.localPosition = Vector3.zero;
	}

	public void ExtractItem(bool destroy)
	{
		if (item != null && destroy)
		{
			Destroy(item.gameObject);
		}
		item = null;
		isSelected = false;
	}
}
