/*
 * Tapping the small tip moves it to the local origin at full scale and shows it. The close button
 * shrinks it back to its start position at 0.26 by 0.31. Colliders swap, so only one of the tip
 * and the close button responds at a time.
 */
using UnityEngine;

public class Door015Tip : MonoBehaviour
{
	private bool isShow;
	private Vector3 startPos;
	public GameObject tip;
	public GameObject closedBtn;
	private GameManager gameManager;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// The start position is captured once; HideTip tweens back to it.
		this.startPos = base.gameObject.transform.localPosition;
	}

	public void ShowTip()
	{
		if (!this.isShow)
		{
			this.isShow = true;
			AudioSource.PlayClipAtPoint(this.gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocal(base.gameObject, Vector3.zero, 0.5f);
			LeanTween.scale(base.gameObject, new Vector2(1f, 1f), 0.5f);
			this.tip.renderer.enabled = true;
			this.tip.collider.enabled = false;
			this.closedBtn.collider.enabled = true;
		}
	}

	public void HideTip()
	{
		if (this.isShow)
		{
			LeanTween.scale(base.gameObject, new Vector2(0.26f, 0.31f), 0.5f);
			AudioSource.PlayClipAtPoint(this.gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocal(base.gameObject, this.startPos, 0.5f).setOnComplete(delegate
			{
				this.tip.renderer.enabled = false;
				this.tip.collider.enabled = true;
				this.closedBtn.collider.enabled = false;
				// isShow is cleared only when the return tween ends, so ShowTip ignores taps made
				// during the hide.
				this.isShow = false;
			});
		}
	}
}
