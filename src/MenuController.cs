/*
 * Slides the menus with LeanTween. The main menu moves vertically between local y -0.8 when shown
 * and 6 when hidden, and the levels group moves horizontally between x 0 when shown and 10 when
 * hidden. The group being shown uses a spring ease.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
    public GameObject mainMenuGroup;
    public GameObject levelsMenuGroup;
	
    public void ShowMainMenu()
    {
        LeanTween.moveLocalY(mainMenuGroup, -0.8f, 0.7f).setEase(LeanTweenType.easeSpring);
        LeanTween.moveLocalX(levelsMenuGroup, 10.0f, 0.6f);
    }

    public void ShowLevelsMenu()
    {
        LeanTween.moveLocalY(mainMenuGroup, 6.0f, 0.6f);
        LeanTween.moveLocalX(levelsMenuGroup, 0f, 0.7f).setEase(LeanTweenType.easeSpring);
    }

    public void HideLevelsMenu()
    {
        LeanTween.moveLocalX(levelsMenuGroup, 10.0f, 0.6f);
    }

    public void HideMainMenu()
    {
        LeanTween.moveLocalY(mainMenuGroup, 6.0f, 0.6f);
    }
}
