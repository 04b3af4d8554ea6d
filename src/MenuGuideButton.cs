/*
 * Logs an analytics event and opens an external walkthrough page in the browser.
 */
using UnityEngine;

public class MenuGuideButton : MonoBehaviour
{
    public void OpenGuideWebSite()
    {
        FlurryAgent.Instance.logEvent("TapOnLink_Guide");
        Application.OpenURL("http://www.freeappgg.com/hidden-escape-walkthrough.html");
    }
}
