/*
 * Shows one room in the level grid and starts that room when clicked. The label shows the room's
 * name when the room is unlocked and within MAX_ROOM, and the "@" marker otherwise. Update
 * re-applies the background sprite and button enablement every frame, so the label text alone
 * decides the locked look.
 */
using UnityEngine;

public class MenuLevelButton : tk2dUIBaseItemControl
{
    private GameManager gameManager;

    public string levelName;
    public int levelID;

    public tk2dTextMesh label;
    GameObject sprite;
    public GameObject background;
    
	// Use this for initialization
	void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    void OnEnable()
    {
        if (uiItem)
        {
            // A room counts as unlocked when PlayerPrefs "Room<name>State" is 1, for example
            // "Room007State" for levelName "007".
            if (PlayerPrefs.GetInt("Room" + levelName + "State", 0) == 1 &&
                levelID <= gameManager.MAX_ROOM)
            {
                label.text = levelName;
            }
            else
            {
                // "@" is the locked marker that LockBack checks for.
                label.text = "@";
            }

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
        // The unlock test is repeated on click rather than read from the label.
        if (gameManager.GetDoorState() == GameManager.DoorState.Static &&
            PlayerPrefs.GetInt("Room" + levelName + "State", 0) == 1 &&
            levelID <= gameManager.MAX_ROOM)
        {
            gameManager.menuController.HideLevelsMenu();
            // The path is built from the padded name, for example "Doors/Door007".
            gameManager.ContinueGame("Doors/Door" + levelName);
        }
    }

    void Update()
    {
        LockBack();
    }

    public void LockBack()
    {
        if (label.text == "@")
        {
            background.GetComponent<tk2dSprite>().SetSprite("MenuLevelButtonDisabledBackground");
            gameObject.GetComponent<tk2dUIUpDownButton>().enabled = false;
        }
        else
        {
            background.GetComponent<tk2dSprite>().SetSprite("MenuLevelButtonBackground");
            gameObject.GetComponent<tk2dUIUpDownButton>().enabled = true;
        }
    }
}
