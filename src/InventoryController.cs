/*
 * Looks up, selects and clears items held in a fixed array of cells. GetActiveItem returns the
 * item of the first selected cell, or null.
 */
using UnityEngine;

public class InventoryController : MonoBehaviour
{
	public InventoryCell[] cells;

	// The cell that holds the item; GetCell(null) is the first free cell.
	public InventoryCell GetCell(PickedItem item)
	{
		foreach (InventoryCell cell in cells)
		{
			if (cell.item == item)
			{
				return cell;
			}
		}
		return null;
	}

	public InventoryCell GetActiveCell()
	{
		foreach (InventoryCell cell in cells)
		{
			if (cell.isSelected)
			{
				return cell;
			}
		}
		return null;
	}

	public PickedItem GetActiveItem()
	{
		InventoryCell cell = GetActiveCell();
		return cell != null ? cell.item : null;
	}

	public void SelectCell(InventoryCell activeCell)
	{
		foreach (InventoryCell cell in cells)
		{
			// Every cell is set, so SelectCell(null) deselects all of them.
			cell.isSelected = cell == activeCell;
		}
	}

	public void CleanUp()
	{
		foreach (InventoryCell cell in cells)
		{
			// Destroying the items means a reloaded room starts with empty cells.
			cell.ExtractItem(true);
		}
	}
}
