/*
 * Shows the PlayerPrefs coin balance, 0 if unsaved, on a label at Start.
 */
using UnityEngine;

public class BalanceController : MonoBehaviour
{
	public tk2dTextMesh label;

	void Start()
	{
		UpdateBalanceLabel();
	}

	public void UpdateBalanceLabel()
	{
		label.text = PlayerPrefs.GetInt("PlayerCoinsBalance", 0).ToString();
	}
}
