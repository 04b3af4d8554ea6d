/*
 * Each tap advances value and rotates the valve to -60 times that value. Reaching 6 wraps back to
 * 0 at 0 degrees. The door controller then rechecks the code.
 */
using UnityEngine;

public class Door013Valve : MonoBehaviour
{
	public int value;
	public Door013Controller doorController;
	public RoomController controller;
	private GameManager gameManager;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void RotateValve()
	{
		AudioSource.PlayClipAtPoint(this.gameManager.sndClick2, Vector3.zero);
		// Values start in 0 to 5 for the cases to match; a value above 5 would skip every case and
		// keep growing.
		this.value++;
		switch (this.value)
		{
		case 1:
			LeanTween.rotateZ(base.gameObject, -60f, 0.3f);
			break;
		case 2:
			LeanTween.rotateZ(base.gameObject, -120f, 0.3f);
			break;
		case 3:
			LeanTween.rotateZ(base.gameObject, -180f, 0.3f);
			break;
		case 4:
			LeanTween.rotateZ(base.gameObject, -240f, 0.3f);
			break;
		case 5:
			LeanTween.rotateZ(base.gameObject, -300f, 0.3f);
			break;
		case 6:
			LeanTween.rotateZ(base.gameObject, 0f, 0.3f);
			this.value = 0;
			break;
		}
		this.doorController.CheckValves();
	}
}
