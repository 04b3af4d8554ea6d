/*
 * Lets the player drag hay sideways by touch, like Door030Box but in the other direction. It stops
 * at local X 0 and finishes at X 1.0, then slides to 1.9 and enables the door's collider, which
 * opens up Door033SlideDoor.
 */
using UnityEngine;

public class Door033SlideHay : tk2dUIBaseItemControl {

    public tk2dUIManager uiManager;
    private bool isBtnActive;

    private GameManager gameManager;
    public RoomController controller;
    public GameObject door;

    void Start()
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
            // Checked through Instance__NoCreate so that a disable during teardown does not go
            // through Instance when no manager exists.
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    /// <summary>
    /// Offset between the hay and the touch, captured on press so the hay keeps its grab point.
    /// </summary>
    private Vector3 offset = Vector3.zero;

    void UpdateBtnPosition()
    {
        Vector3 touchPos = CalculateNewPos();
        touchPos.y = transform.position.y;
        touchPos.z = transform.position.z;
        transform.position = touchPos;
        // Below local X 0 the hay snaps back to (0, -2, -2).
        if (uiItem.transform.localPosition.x < 0.0f)
        {
            uiItem.transform.localPosition = new Vector3(0, -2f, -2f);
        }

        // Reaching 1.0 finishes the drag. The collider and component are disabled at once,
        // OnDisable drops the input subscription, and the door becomes clickable only after the
        // 0.5-second slide.
        if (uiItem.transform.localPosition.x >= 1.0f)
        {

            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
            controller.tutorialAnimator.SetInteger("State", 0);
            LeanTween.moveLocalX(gameObject, 1.9f, 0.5f).setOnComplete(() => {
                controller.tutorialAnimator.SetInteger("State", 2);
                door.collider.enabled = true;
            });
            collider.enabled = false;
            enabled = false;
        }

    }

    Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        Camera myCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);

        // The depth is the Z distance from camera to hay, so the world point lies on the hay's own
        // plane.
        Vector3 newPos = myCamera.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - myCamera.transform.position.z));
        newPos.z = transform.position.z;
        newPos += offset;

        return newPos;
    }

    public void ButtonDown()
    {
        // isBtnActive keeps UpdateBtnPosition subscribed at most once, even if OnDown fires twice.
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;
        // Zeroing offset first makes CalculateNewPos return the bare touch point. For example, hay
        // at 0.2 with the touch at 0.5 gives an offset of -0.3.
        offset = Vector3.zero;
        Vector3 touchPos = CalculateNewPos();
        offset = transform.position - touchPos;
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
