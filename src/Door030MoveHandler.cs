/*
 * Rotates a held handle toward the pointer and slides two doors along with it. When the right door
 * passes X 2.0, both doors are tweened fully open and progress for room 31 is saved.
 */
using UnityEngine;

public class Door030MoveHandler : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;

    private float angle;
    private Vector3 mousePosition;
    private bool isUsed;
    public GameObject leftDoor;
    public GameObject rightDoor;
    private float prePos;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OnDown()
    {
        isUsed = true;
    }

    public void OnRelease()
    {
        isUsed = false;

        // Door030Door also calls this when the right door passes 2.0, so the doors can finish
        // opening while the handle is still held.
        if (rightDoor.transform.localPosition.x > 2.0f)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            LeanTween.moveLocalX(rightDoor, 2.7f, 0.5f).setOnComplete(() =>
            {
                OpenThisDoor();
            });
            LeanTween.moveLocalX(leftDoor, -5.3f, 0.5f);
        }

    }

    void OpenThisDoor()
    {
        controller.OpenDoor();
        // Raises the saved furthest room to 31 but never lowers it.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 31)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 31);
        }
        PlayerPrefs.SetInt("Room031State", 1);
        PlayerPrefs.Save();

        enabled = false;
    }

    void Update()
    {
        if (isUsed)
        {
            prePos = transform.localEulerAngles.z;
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            // Vector2.Angle is unsigned, 0 to 180, so the next line chooses the side by whether
            // the pointer is above the handle. For example, a pointer straight right gives 90,
            // straight up gives 180 and straight down gives 0.
            angle = Vector2.Angle(Vector2.right, mousePosition - transform.position);
            transform.eulerAngles = new Vector3(0, 0, transform.position.y < mousePosition.y ? angle + 90 : -angle + 90);

            // localEulerAngles reads back in 0 to 360, so the comparison works on those wrapped
            // values. Turning one way opens the doors, left at 2 units per second and right at 1;
            // turning the other way closes them, and Door030Door clamps both.
            if (prePos < transform.localEulerAngles.z)
            {
                leftDoor.transform.localPosition = new Vector3(leftDoor.transform.localPosition.x - 2.0f * Time.deltaTime, leftDoor.transform.localPosition.y, 0);
                rightDoor.transform.localPosition = new Vector3(rightDoor.transform.localPosition.x + 1.0f * Time.deltaTime, rightDoor.transform.localPosition.y, 11);
            }
            else if (prePos > transform.localEulerAngles.z)
            {
                leftDoor.transform.localPosition = new Vector3(leftDoor.transform.localPosition.x + 2.0f * Time.deltaTime, leftDoor.transform.localPosition.y, 0);
                rightDoor.transform.localPosition = new Vector3(rightDoor.transform.localPosition.x - 1.0f * Time.deltaTime, rightDoor.transform.localPosition.y, 11);
            }
        }
    }
}
