/*
 * Posts a feed story through the Facebook SDK, first initialising and logging in as needed, and
 * pays a one-time coin bonus on the first successful share. ShareGame, FacebookInitComplete and
 * FacebookLoginComplete all lead into Share. Share's callback records the bonus in PlayerPrefs,
 * refreshes every listed balance label and hides the bonus icon.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacebookShare : MonoBehaviour
{
    public BalanceController[] balanceControllers;
    private GameManager gameManager;

    public GameObject bonusIcon;

	// Use this for initialization
	void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

        // The IsFacebookSharedA flag persists across sessions, so the bonus icon stays hidden once
        // the reward has been paid.
        if (PlayerPrefs.GetInt("IsFacebookSharedA", 0) == 1)
        {
            bonusIcon.SetActive(false);
        }
	}

    public void ShareGame()
    {
        FlurryAgent.Instance.logEvent("Share_Facebook");
        // Takes the first missing step (init, then login, then post); the init and login callbacks
        // resume the same chain.
        if (!FB.IsInitialized)
        {
            FB.Init(FacebookInitComplete, null, null);
        }
        else if (!FB.IsLoggedIn)
        {
            FB.Login(string.Empty, FacebookLoginComplete);
        }
        else
        {
            Share();
        }
    }

    void Share()
    {
        FB.Feed(string.Empty,
            "https://play.google.com/store/apps/details?id=com.milezo.doors.remake",
            "100 Doors Return",
            "100 Doors Return",
            Translations.GetString(7),
            "https://lh4.ggpht.com/QrJfZGsF8S3Efs50Drg6HB7MwEfI4nPcyREF-dSd9oLO2m2wHPl4h6T47u21BDMQjdI=h150",
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            null,
            FacebookCallback);
    }

    void FacebookInitComplete()
    {
        if (!FB.IsLoggedIn)
        {
            FB.Login(string.Empty, FacebookLoginComplete);
        }
        else
        {
            Share();
        }
    }

    /// <summary>
    /// Share is called whatever the login result contains.
    /// </summary>
    void FacebookLoginComplete(FBResult response)
    {
        Share();
    }

    void FacebookCallback(FBResult response)
    {
        // Only a response whose text contains "id", ignoring case, counts as a posted story.
        if (response.Text.ToLower().Contains("id"))
        {
            string isFirstShare = "no";

            // A flag of 0 means the reward has not been paid yet. The flag is set to 1 and saved
            // together with the 60-coin credit, so a balance of 140 becomes 200.
            if (PlayerPrefs.GetInt("IsFacebookSharedA", 0) == 0)
            {
                PlayerPrefs.SetInt("IsFacebookSharedA", 1);
                PlayerPrefs.SetInt("PlayerCoinsBalance", PlayerPrefs.GetInt("PlayerCoinsBalance", 0) + 60);
                PlayerPrefs.Save();
                
                foreach (BalanceController controller in balanceControllers)
	            {
                    controller.UpdateBalanceLabel();
	            }
                
                AudioSource.PlayClipAtPoint(gameManager.sndCoins, Vector3.zero);

                isFirstShare = "yes";

                bonusIcon.SetActive(false);
            }

            // Analytics receive "yes" only for the share that paid the bonus, and "no" otherwise.
            Dictionary<string, string> paramDict = new Dictionary<string, string>();
            paramDict.Add("shared", isFirstShare);
            FlurryAgent.Instance.logEvent("Share_Facebook_Callback", paramDict);
        }
    }
}
