/*
 * Builds the level grid at start: 100 buttons from the RoomButton resource, four per row over 25
 * rows, each given its number, padded name and an initial locked or unlocked label.
 */
using UnityEngine;

public class MenuLevelsContentController : MonoBehaviour
{
    private GameManager gameManager;
    private Object buttonResource;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

        buttonResource = Resources.Load("RoomButton");

        for (int i = 0; i < 25; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                GameObject newButton = Instantiate(buttonResource) as GameObject;
                newButton.transform.parent = transform;
                // Buttons are spaced 1.05 units apart starting at (-1.55, 1.55); for example, i=2,
                // j=3 sits at (1.6, -0.55).
                newButton.transform.localPosition = new Vector3(j * 1.05f - 1.55f, -i * 1.05f + 1.55f, 0);

                // The room number i*4+j+1 runs from 1 to 100 and is written as three digits with
                // leading zeros, so 7 becomes "007". The same string becomes the button's
                // levelName.
                newButton.transform.FindChild("Label").GetComponent<tk2dTextMesh>().text = string.Format("{0, 3:D3}", i * 4 + j + 1);
                newButton.GetComponent<MenuLevelButton>().levelName = string.Format("{0, 3:D3}", i * 4 + j + 1);
                newButton.GetComponent<MenuLevelButton>().levelID = i * 4 + j + 1;

                // Applies the same unlock rule as MenuLevelButton.OnEnable, once at creation.
                if (PlayerPrefs.GetInt("Room" + newButton.GetComponent<MenuLevelButton>().levelName + "State", 0) == 1 &&
                    (i * 4 + j + 1) <= gameManager.MAX_ROOM)
                {
                    newButton.GetComponent<MenuLevelButton>().label.text = newButton.GetComponent<MenuLevelButton>().levelName;
                }
                else
                {
                    newButton.GetComponent<MenuLevelButton>().label.text = "@";
                }
            }
        }
    }
}
