/*
 * Turns one puzzle piece by 90 degrees per tap. While the puzzle is working, it tells its door
 * controller whenever the piece lands on one of its two accepted angles.
 */
using UnityEngine;

public class Door016RotatePart : MonoBehaviour 
{
	private bool				isUsed;

	public float				posZ;
	public int					rightPos1;
	public int					rightPos2;
	public bool					isRight;
	public bool					isWorking;

	public Door016Controller	doorController;
	public RoomController		controller;

	private GameManager			gameManager;
 
	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

		posZ = transform.localEulerAngles.z;
	}

	public void Rotate ()
	{
		// isUsed blocks new taps until the running tween finishes, so posZ always starts from a
		// settled angle.
		if (!isUsed)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);

			isUsed = true;
			LeanTween.rotateZ(gameObject, posZ-90f, 0.5f).setOnComplete(()=>{
		    	// Rounding removes small float drift; turning from 0 to -90 reads back as 270, not
		    	// -90.
		    	posZ = Mathf.RoundToInt(transform.localEulerAngles.z);

				if (isWorking)
				{
					CheckPosition();
				}
		    	isUsed = false;
		    });
		}
	}

	/// <summary>
	/// Checks the position.
	/// </summary>
	public void CheckPosition()
	{
		if (isWorking)
		{
			// Angles near 0 or 90 snap to the exact value, so 359 becomes 0 and the integer
			// comparison below can match.
			if (posZ >= 350f || posZ <= 10f)
			{
				transform.localEulerAngles = Vector3.zero;
				posZ = 0f;
			}
			else if (posZ >= 85f && posZ <= 105f)
			{
				transform.localEulerAngles = new Vector3(0f, 0f, 90f);
				posZ = 90f;
			}

			if (posZ == rightPos1 || posZ == rightPos2)
			{
				isRight = true;
				doorController.CheckParts();
			}
			else
			{
				isRight = false;
			}
		}
	}
}
