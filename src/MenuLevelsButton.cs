/*
 * Opens the level grid from the main menu on click while the door state is Static, and fires the
 * inventory animator's MenuButtonShow trigger.
 */
using UnityEngine;

public class MenuLevelsButton : tk2dUIBaseItemControl
{
    public MenuController menuController;

    private GameManager gameManager;

	// Use this for initialization
	void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnClick += Click;
        }
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnClick -= Click;
        }
    }

    private void Click()
    {
        // Clicks during any other door state are ignored.
        if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {
            menuController.ShowLevelsMenu();
            gameManager.inventoryAnimator.SetTrigger("MenuButtonShow");
        }
    }
}
