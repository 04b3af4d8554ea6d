/*
 * Opening the box swaps its sprite to box_2, plays a click, reveals the tool and disables its
 * collider.
 */
using UnityEngine;

public class Door029Box : MonoBehaviour
{
	public GameObject tool;
	public RoomController controller;

	GameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OpenBox ()
	{
		GetComponent<tk2dSprite> ().SetSprite ("box_2");
		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
		tool.SetActive (true);
		GetComponent<Collider> ().enabled = false;
	}
}
