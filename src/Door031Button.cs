/*
 * Toggles one button of a lamp puzzle: each press flips every linked lamp sprite between ids 0 and
 * 1, flips isActive, and asks Door031Controller to update the hint and test for a solution.
 */
using UnityEngine;

public class Door031Button : MonoBehaviour {

    public GameObject[] lamps;
    public Door031Controller controller;
    public bool isActive;
    private GameManager gameManager;
    /// <summary>
    /// Cycles 1, 2, 1; a value of 1 means the next press sets isActive true.
    /// </summary>
    private int switches = 1;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ActivityLamp()
    {
        Lamp();
        switch (switches)
        {
            case 1:
                switches++;
                isActive = true;
                break;
            case 2:
                switches = 1;
                isActive = false;
                break;
        }
        controller.Tutorial();
    }

    void Lamp()
    {

        AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);

        foreach (GameObject lamp in lamps) {
            // Any sprite id other than 0 becomes 0.
            if (lamp.GetComponent<tk2dSprite>().spriteId == 0) {
                lamp.GetComponent<tk2dSprite>().SetSprite(1);
            } else {
                lamp.GetComponent<tk2dSprite>().SetSprite(0);
            }
        }
    }

}
