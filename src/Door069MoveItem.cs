/*
 * Lets the player drag a piece with the pointer until it reaches its target, then shows the
 * target's renderer and asks the checker to re-evaluate. Pressing subscribes UpdateBtnPosition to
 * the UI manager's input update and records the grab offset. Releasing, disabling or snapping
 * unsubscribes it, and isBtnActive tracks the subscription so it is neither added twice nor
 * removed when absent.
 */
using UnityEngine;

public class Door069MoveItem : tk2dUIBaseItemControl
{
    public tk2dUIManager uiManager;
    private bool isBtnActive = false;

    private bool isActiveTop = false;
    private bool isActiveBottom = false;

    private GameManager gameManager;

    public RoomController controller;

    public GameObject puzzleItem;
    public Door069CheckPuzzles checkController;

    /// <summary>
    /// Piece position minus touch point at press time, so the piece keeps its place under the
    /// finger instead of jumping to it.
    /// </summary>
    Vector3 offset = Vector3.zero;

	// Use this for initialization
	void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }

        if (isBtnActive)
        {
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }

            isBtnActive = false;
        }
    }

    private void UpdateBtnPosition()
    {
        Vector3 pos = CalculateNewPos();
        pos.z = transform.position.z;
        transform.position = pos;

        // Clamps local x to [-2.6, 2.6] and local y to [-3, 2.6]; for example, a drag to local
        // (3.1, -4) ends at (2.6, -3).
        if (transform.localPosition.x > 2.6f)
        {
            transform.localPosition = new Vector3(2.6f, transform.localPosition.y, transform.localPosition.z);
        }
        else if (transform.localPosition.x < -2.6f)
        {
            transform.localPosition = new Vector3(-2.6f, transform.localPosition.y, transform.localPosition.z);
        }

        if (transform.localPosition.y > 2.6f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 2.6f, transform.localPosition.z);
        }
        else if (transform.localPosition.y < -3)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -3f, transform.localPosition.z);
        }

        // Only x and y are compared. Within 0.1 units of the target the piece hides and its
        // component is disabled, so the drag ends for good.
        if (Vector2.Distance(transform.position, puzzleItem.transform.position) < 0.1f)
        {
            // Clears the subscription and isBtnActive before the object is deactivated below.
            ButtonRelease();
            AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
            puzzleItem.renderer.enabled = true;
            gameObject.SetActive(false);
            checkController.Check();
            enabled = false;
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector2 pos2d = uiItem.Touch.position;
        Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The z argument is the depth from the camera to the piece, so the touch maps onto the
        // piece's plane.
        Vector3 pos3d = uiCamera.ScreenToWorldPoint(new Vector3(pos2d.x, pos2d.y, transform.position.z - uiCamera.transform.position.z));
        pos3d.z = transform.position.z;
        pos3d += offset;
        return pos3d;
    }

    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }

        AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
        
        isBtnActive = true;
        // Zeroing first makes CalculateNewPos return the raw touch point, from which the new
        // offset is measured.
        offset = Vector3.zero;

        Vector3 mousePosition = CalculateNewPos();
        offset = transform.position - mousePosition;
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }

        isBtnActive = false;
    }
}
